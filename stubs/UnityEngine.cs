// A stand-in for the Unity engine: only the parts that the scripts and the EasyTouch stand-in call,
// and the frame loop that the host runs. No hierarchy, rendering or physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here, while Unity also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> All = new List<GameObject>();
		public List<Component> Components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			All.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			Components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (Component component in Components)
				if (component.isEnabled != value)
				{
					component.isEnabled = value;
					Engine.Call(component, value ? "OnEnable" : "OnDisable");
				}
		}

		/// <summary>Calls methodName on each component that has it, private or not, as NGUI's messages do.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in Components)
				Engine.Call(component, methodName, value == null ? null : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool isEnabled, started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class HideInInspector : Attribute { }

	public class Transform : Component
	{
		Vector3 angles;

		public Quaternion rotation { get { return new Quaternion { eulerAngles = angles }; } }

		public void Rotate(Vector3 eulers)
		{
			// Adds the angles axis by axis and wraps each into 0 to 360, where Unity composes
			// rotations; the two agree only for turns about a single axis.
			angles = new Vector3(Wrap(angles.x + eulers.x), Wrap(angles.y + eulers.y), Wrap(angles.z + eulers.z));
		}

		static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3();
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	/// <summary>The host sets the mouse, its left button and the accelerometer.</summary>
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool leftButton;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && leftButton;
		}
	}

	public class AudioClip : Object
	{
		public float length;

		/// <summary>A clip that the microphone records holds its input level as a square wave.</summary>
		public bool GetData(float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++)
				data[i] = (offsetSamples + i) % 2 == 0 ? Microphone.amplitude : -Microphone.amplitude;
			return true;
		}
	}

	/// <summary>The speaker: each clip played, with its volume.</summary>
	public class AudioSource : Behaviour
	{
		public static List<(AudioClip clip, float volume)> Played = new List<(AudioClip clip, float volume)>();

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Played.Add((clip, volumeScale));
		}
	}

	/// <summary>One microphone device, whose input amplitude the host sets.</summary>
	public static class Microphone
	{
		public static string[] devices = { "Microphone" };
		public static float amplitude;
		static bool recording;
		static float startTime;
		static int frequency, samples;

		/// <summary>
		/// The loop argument is ignored and GetPosition always wraps, whereas Unity stops a
		/// recording that does not loop at its end.
		/// </summary>
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording = true;
			startTime = Time.time;
			Microphone.frequency = frequency;
			samples = lengthSec * frequency;
			return new AudioClip { name = deviceName, length = lengthSec };
		}

		public static void End(string deviceName)
		{
			recording = false;
		}

		public static bool IsRecording(string deviceName)
		{
			return recording;
		}

		public static int GetPosition(string deviceName)
		{
			return recording ? (int)((Time.time - startTime) * frequency) % samples : 0;
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> Values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			Values[name] = value;
		}

		public void SetTrigger(string name)
		{
			// The trigger stays true here, where Unity resets a trigger once a transition uses it.
			Values[name] = true;
		}

		public bool GetBool(string name)
		{
			return Values.TryGetValue(name, out bool value) && value;
		}
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> Values = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			// Only the name changes; unlike Unity, nothing is unloaded until the host notices.
			loadedLevelName = name;
		}
	}

	/// <summary>Records what OnGUI draws in a frame; buttons stand in brackets.</summary>
	public static class GUILayout
	{
		public static List<string> Drawn = new List<string>();
		public static string Clicked;

		public static bool Button(string text)
		{
			Drawn.Add("[" + text + "]");
			return text == Clicked;
		}

		public static void Label(string text)
		{
			Drawn.Add(text);
		}
	}

	/// <summary>The engine's loop, which the host runs frame by frame, and the unloading of a level.</summary>
	public static class Engine
	{
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Component component in Active())
				if (!component.started)
				{
					if (!component.isEnabled)
						component.gameObject.SetActive(true);
					component.started = true;
					Call(component, "Start");
				}
			Each("Update");
			GUILayout.Drawn.Clear();
			Each("OnGUI");
			GUILayout.Clicked = null;
		}

		public static void Unload()
		{
			foreach (Component component in Active())
				if (component.isEnabled)
					Call(component, "OnDisable");
			GameObject.All.Clear();
		}

		static List<Component> Active()
		{
			return GameObject.All.Where(o => o.activeSelf).SelectMany(o => o.Components).ToList();
		}

		static void Each(string method)
		{
			foreach (Component component in Active())
				if (component.started)
					Call(component, method);
		}

		internal static void Call(Component component, string method, params object[] args)
		{
			component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
		}
	}
}
