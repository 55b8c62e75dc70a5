// The host's part: builds each scene's objects as its scene file would, runs the engine's frames,
// and turns typed commands into taps, clicks and sensor values. See the README for the commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float Step = 0.02f;
	static string scene;
	static List<string> shownBefore = new List<string>();

	static void Main()
	{
		Run("load Menu");
		Report();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line.Trim());
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			Report();
		}
	}

	/// <summary>Unloads the current objects and builds the scene's.</summary>
	public static void Load(string name)
	{
		// Unload sends OnDisable to the enabled components and then empties GameObject.All, so
		// nothing from the previous scene gets Start, Update or OnGUI again.
		Engine.Unload();
		// Both fields are set to the new name so that Frame finds them equal and does not build
		// the scene a second time.
		Application.loadedLevelName = scene = name;
		// Clips recorded while the old scene ran are dropped, so the next Report lists only clips
		// played in the new scene.
		AudioSource.Played.Clear();
		switch (name)
		{
		case "Menu":
			new GameObject("Menu").AddComponent<GUIMenue>();
			break;
		case "Fart Machine":
		case "Fart Cushion":
			new GameObject("EasyTouch").AddComponent<EasyTouch>();
			GameObject audio = new GameObject("Audio");
			audio.AddComponent<AudioSource>();
			audio.AddComponent<AudioManager>();
			new GameObject("Mic").AddComponent<MicControlC>();
			Fart_Machin machine = new GameObject("Fart Machine").AddComponent<Fart_Machin>();
			// Three entries: Clip 1, 2 and 3 last 0.5, 1.0 and 1.5 seconds and play at volumes
			// 0.95, 0.9 and 0.85.
			machine.AudioList = Clips(3);
			machine.FartPartical = new GameObject("Particle");
			machine.FartPartical.SetActive(false);
			machine.isDebugMode = true;
			machine.isCushion = name == "Fart Cushion";
			GUIFartMachine gui = new GameObject("GUI").AddComponent<GUIFartMachine>();
			foreach (enumFartMachineClickType type in Enum.GetValues<enumFartMachineClickType>())
			{
				// Splits the enum name into the object name that click commands use; TouchOn
				// becomes "Touch On".
				GameObject button = new GameObject(type.ToString().Replace("On", " On").Replace("Off", " Off"));
				button.AddComponent<GUIFartMachineClick>().ClickType = type;
				button.AddComponent<Animator>();
				// TouchOn, SoundOff and MovementOff start hidden, and every other button starts
				// shown.
				button.SetActive(type != enumFartMachineClickType.TouchOn && type != enumFartMachineClickType.SoundOff && type != enumFartMachineClickType.MovementOff);
				// Each enum value needs a public field on GUIFartMachine named "GUI" plus the
				// value, because GetField returns null otherwise and SetValue then throws.
				typeof(GUIFartMachine).GetField("GUI" + type).SetValue(gui, button);
			}
			break;
		case "Fart Wheel":
			new GameObject("EasyTouch").AddComponent<EasyTouch>();
			GameObject wheel = new GameObject("Wheel");
			wheel.AddComponent<AudioSource>();
			FartWheel fartWheel = wheel.AddComponent<FartWheel>();
			fartWheel.Weel = wheel.transform;
			fartWheel.AudioList = Clips(18);
			break;
		case "Jokes":
			GameObject list = new GameObject("List");
			GameObject stories = new GameObject("Stories");
			StoryRoot root = stories.AddComponent<StoryRoot>();
			// Story 1 gets one page and story 2 gets three. Every page and board starts hidden, so
			// only the joke buttons can be clicked at first.
			for (int story = 1; story <= 2; story++)
			{
				JokeListClick joke = new GameObject("Joke " + story).AddComponent<JokeListClick>();
				joke.StoryIndex = story;
				joke.ListRoot = list;
				joke.StroyBoardObj = stories;
				StoryBord board = new GameObject("Story " + story).AddComponent<StoryBord>();
				board.StoryBordINdex = story;
				for (int page = 1; page <= (story == 1 ? 1 : 3); page++)
					board.StoryLines.Add(new GameObject("Story " + story + " Page " + page));
				board.StoryLines.ForEach(o => o.SetActive(false));
				board.gameObject.SetActive(false);
				root.StoryBords.Add(board);
			}
			stories.SetActive(false);
			foreach (enumJokeClickType type in Enum.GetValues<enumJokeClickType>())
			{
				JokesGUIClick click = new GameObject(type.ToString()).AddComponent<JokesGUIClick>();
				click.ClickType = type;
				click.StoryBordRoot = stories;
				click.LIstRoot = list;
			}
			break;
		case "Granade":
			Granade granade = new GameObject("Granade").AddComponent<Granade>();
			granade.Am = new GameObject("Blast").AddComponent<Animator>();
			granade.DeActivateObject = new GameObject("Pin");
			break;
		// Any other level, such as one the menu loads, leaves the scene empty after the unload.
		default:
			Console.WriteLine("loaded " + name + ": no scene here");
			break;
		}
	}

	/// <summary>Carries out one typed command and runs the frames it needs.</summary>
	public static void Run(string command)
	{
		// The first word is the verb and the trimmed rest is the argument; "shake 0 0 -1" gives
		// the verb "shake" and the argument "0 0 -1".
		string verb = command.Split(' ')[0], argument = command.Substring(verb.Length).Trim();
		// The first shown object whose whole name equals the argument; a hidden object cannot be
		// clicked, pressed or released.
		GameObject target = GameObject.All.FirstOrDefault(o => o.activeSelf && o.name == argument);
		switch (verb)
		{
		case "load":
			Load(argument);
			break;
		case "button":
			// The next frame's OnGUI compares each button's text with this, and Engine.Frame
			// clears it afterwards, so the click holds for one frame only.
			GUILayout.Clicked = argument;
			Frame();
			break;
		case "click":
		case "press":
		case "release":
			if (target == null)
			{
				Console.WriteLine("no object shown named " + argument);
				return;
			}
			// click sends OnClick with no argument, while press and release send OnPress with true
			// and false.
			target.SendMessage(verb == "click" ? "OnClick" : "OnPress", verb == "click" ? null : (object)(verb == "press"));
			break;
		case "tap":
			// Returns without the closing Frame because Drag has already run its three frames.
			Drag(0);
			return;
		case "swipe":
			// Any argument other than "up" swipes down.
			Drag(argument == "up" ? 200 : -200);
			return;
		case "shake":
			float[] axes = argument.Split(' ').Select(float.Parse).ToArray();
			Input.acceleration = new Vector3(axes[0], axes[1], axes[2]);
			break;
		case "mic":
			Microphone.amplitude = float.Parse(argument);
			break;
		case "pad":
			Fart_Machin.Instance.PlayTouchSound(int.Parse(argument));
			break;
		case "wait":
			// The loop runs one frame fewer than the rounded count, and the Frame after the switch
			// adds the last one. For "wait 1", 1 / 0.02 = 50 gives 49 frames here and 50 in all.
			for (int frame = (int)Math.Round(float.Parse(argument) / Step); frame > 1; frame--)
				Frame();
			break;
		default:
			Console.WriteLine("unknown command: " + command);
			return;
		}
		Frame();
	}

	/// <summary>Presses the mouse, moves it up by dy and releases it, a frame each.</summary>
	static void Drag(float dy)
	{
		Input.mousePosition = new Vector3(100, 300, 0);
		Input.leftButton = true;
		Frame();
		// 200 pixels is far past the swipe tolerance, so the release ends a swipe; with dy 0 the
		// release is a simple tap.
		Input.mousePosition.y += dy;
		Frame();
		Input.leftButton = false;
		Frame();
	}

	static void Frame()
	{
		Engine.Frame(Step);
		// A script that calls Application.LoadLevel only changes the name; the new scene is built
		// here, after the frame in which the call happened.
		if (Application.loadedLevelName != scene)
			Load(Application.loadedLevelName);
	}

	static List<clsAudio> Clips(int count)
	{
		// Clip i lasts 0.5 × i seconds and plays at 1 − 0.05 × i, so Clip 18 of the wheel lasts 9
		// seconds at volume 0.1.
		return Enumerable.Range(1, count).Select(i => new clsAudio { Clip = new AudioClip { name = "Clip " + i, length = 0.5f * i }, Volume = 1f - 0.05f * i }).ToList();
	}

	/// <summary>Prints the clips played, and each line of what the player sees that changed.</summary>
	static void Report()
	{
		foreach ((AudioClip clip, float volume) in AudioSource.Played)
			Console.WriteLine("played " + clip.name + " at volume " + volume);
		AudioSource.Played.Clear();
		List<string> shown = new List<string> { "level: " + Application.loadedLevelName, "gui: " + string.Join(" ", GUILayout.Drawn),
			"prefs: " + string.Join(", ", PlayerPrefs.Values.Select(p => p.Key + " = " + p.Value)),
			"shown: " + string.Join(", ", GameObject.All.Where(o => o.activeSelf).Select(o => o.name)) };
		foreach (GameObject o in GameObject.All)
		{
			if (o.GetComponent<Animator>())
				shown.Add(o.name + " animator: " + string.Join(", ", o.GetComponent<Animator>().Values.Select(p => p.Key + " = " + p.Value)));
			if (o.GetComponent<FartWheel>())
				shown.Add("wheel angle: " + o.transform.rotation.eulerAngles.z.ToString("0.0"));
		}
		// Except prints only the lines that differ from the last report, and it drops duplicates
		// too, so a line that stays the same is printed once.
		foreach (string line in shown.Except(shownBefore))
			Console.WriteLine(line);
		shownBefore = shown;
	}
}
