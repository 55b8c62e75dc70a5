/*
 * Plays a clip from AudioList in response to taps, phone movement or loud microphone input, and
 * shows a particle object while it plays. Each mode has its own flag and its own cooldown time:
 * NextTouchStop, NextTriggerStop and NextVoiceStop. Every play pushes StopPartical to the clip's
 * end, and Update hides the particles once that time passes. Instance is set in Start and lets the
 * GUI toggles flip the mode flags.
 */
using UnityEngine;
using System.Collections.Generic;
public class Fart_Machin : MonoBehaviour {
	public static Fart_Machin Instance;
	public bool isTouch = true;
	public bool isTriggerMOde=false;
	public bool isReccordingMOde=false;
	public bool isDisableGlobalTouch =false;
	/// <summary>
	/// Taps before this time are ignored.
	/// </summary>
	float NextTouchStop;

	/// <summary>
	/// Minimum change in acceleration between samples that counts as a movement trigger.
	/// </summary>
	public float threshHold =0.3f;
	Vector3 previousAcceleration = Vector3.zero;
	float[] smooth = new float[2];
	public float DelayOnToNext =5;
	float NextTriggerStop;
	float NextVoiceStop;
	public bool isDebugMode;
	/// <summary>
	/// Microphone loudness must exceed this to play a clip in recording mode.
	/// </summary>
	public float AmplitudeVal =15f;
	public bool isCushion;
	public List<clsAudio> AudioList = new List<clsAudio>();
	public GameObject FartPartical;
	public float StopPartical;
	// Use this for initialization
	void Start () {
		Instance =this;
	}

	void OnEnable()
	{
		EasyTouch.On_SimpleTap+=HandleOn_SimpleTap;
		// A cushion scene forces touch-only mode on every enable, overriding the inspector flags.
		if(isCushion)
		{
			isTouch = true;
			isTriggerMOde=false;
			isDebugMode = false;
			isReccordingMOde =false;
		}
	}
	void OnDisable()
	{
		
	
		EasyTouch.On_SimpleTap -=HandleOn_SimpleTap;
		// Stops only the first microphone device, and only if one exists.
		if(Microphone.devices.Length > 0)
			Microphone.End(Microphone.devices[0]);
	}



	void HandleOn_SimpleTap (Gesture gesture)
	{
		if(isDisableGlobalTouch)
		return;
		if(isTouch)
		{
			PlayTouchSound();
		}
	}

	/// <summary>
	/// The index is 1-based, so 3 plays AudioList[2]. A value of 0 or less picks a random entry.
	/// </summary>
	public void PlayTouchSound(int index)
	{
		if(NextTouchStop > Time.time)
			return;

		clsAudio item;
		if( index > 0 )
			item = AudioList[index -1];
		else
			item = AudioList[Random.Range(0,AudioList.Count)];
		if(item != null)
			AudioManager.PlaySoundFx(item);
		


		// The cooldown is half the clip length, while the particles last the whole clip. For a 2 s
		// clip, the next tap is accepted after 1 s.
		NextTouchStop = Time.time +item.Clip.length/2;

		StopPartical = Time.time +item.Clip.length;
		if(FartPartical)
			FartPartical.SetActive(true);
	}

	public void PlayTouchSound()
	{
		if(NextTouchStop > Time.time)
			return;
		
		clsAudio item =  AudioList[MyRandomSystem.GetRandomNumber(0,AudioList.Count)];
		if(item != null)
			AudioManager.PlaySoundFx(item);





		NextTouchStop = Time.time +item.Clip.length/2;

		StopPartical = Time.time +item.Clip.length;
		if(FartPartical)
			FartPartical.SetActive(true);
	}

	// Update is called once per frame
	void Update () {

		// This runs every frame, whatever the mode, so particles started by any mode are hidden on
		// time.
		if(StopPartical < Time.time && FartPartical)
			FartPartical.SetActive(false);

		if(isReccordingMOde)
		{
			// This return leaves the whole Update, so trigger mode is not checked during a voice
			// cooldown either.
			if(NextVoiceStop>Time.time)
				return;

			if(MicControlC.Instance.loudness >AmplitudeVal)
			{
				clsAudio item =  AudioList[MyRandomSystem.GetRandomNumber(0,AudioList.Count)];
				if(item != null)
					AudioManager.PlaySoundFx(item);
				// Voice cooldown is the full clip length plus 0.1 s.
				NextVoiceStop = Time.time + item.Clip.length +0.1f;
				StopPartical = Time.time +item.Clip.length;
				if(FartPartical)
					FartPartical.SetActive(true);

			}
		}


		// The movement lock lasts until NextTriggerStop, half the clip that set it.
		if(NextTriggerStop < Time.time )
		{
			isMoveStarted = false;
		}


		if(isMoveStarted)
			return;
	
		if(isTriggerMOde)
		{

			// For example, a baseline of (0,0,-1) and a reading of (0,0.4,-1) give 0.4, which is
			// above the 0.3 default.
			diff = Vector3.Distance(previousAcceleration , Input.acceleration);
			if(threshHold < Mathf.Abs(diff) )
			{

				if(!isMoveStarted)
				{
					triggerCount++;
					clsAudio item = AudioList[MyRandomSystem.GetRandomNumber(0,AudioList.Count)];



					if(item != null)
						AudioManager.PlaySoundFx(item);

					NextTriggerStop = Time.time +item.Clip.length/2;
					isMoveStarted = true;
					StopPartical = Time.time +item.Clip.length;
					if(FartPartical)
						FartPartical.SetActive(true);
				}
				// The baseline moves only when the threshold is passed, so a slow tilt adds up
				// until it finally triggers.
				previousAcceleration= Input.acceleration;
			}

		}else
		{
			// While the mode is off the baseline follows the phone, so switching it on at rest plays nothing.
			previousAcceleration= Input.acceleration;
		}


	}
	float diff;
	int triggerCount;
	int recordingCount;
	bool isMoveStarted;
	float amp;
	/// <summary>
	/// Debug overlay showing counters and the live loudness, with buttons that flip each mode; the
	/// recording button also switches MicControlC.
	/// </summary>
	void OnGUI()
	{
		if(isDebugMode)
		{
			
			GUILayout.Label(triggerCount.ToString());
			GUILayout.Label(diff.ToString());
			GUILayout.Label(recordingCount.ToString());
			GUILayout.Label(amp.ToString());
			GUILayout.Label(MicControlC.Instance.loudness.ToString());
			if(isTouch)
			{
				if(GUILayout.Button("Stop Touch Mode"))
				{
					isTouch = false;
				}
			}else
			{
				if(GUILayout.Button("Start Touch Mode"))
				{
					isTouch = true;
				}
				
			}
			
			if(isTriggerMOde)
			{
				if(GUILayout.Button("Stop Trigger Mode"))
				{
					isTriggerMOde=false;
				}
			}else
			{
				if(GUILayout.Button("Start Trigger Mode"))
				{
					isTriggerMOde =true;
				}
				
			}
			
			if(isReccordingMOde)
			{
				if(GUILayout.Button("Stop Recording Mode"))
				{
					isReccordingMOde = false;
					MicControlC.Instance.isStartRecording=false;
				}
			}else
			{
				if(GUILayout.Button("Start Recording Mode"))
				{
					isReccordingMOde = true;
					MicControlC.Instance.isStartRecording=true;
				}
				
			}
		}

	}
}
