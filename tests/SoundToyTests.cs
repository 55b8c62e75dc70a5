/*
 * Drives the scenes through Program.Run exactly as typed commands would and checks clips played,
 * shown objects, animator values, prefs and drawn GUI. Each test starts with a "load" command,
 * which unloads the objects the previous test left in the static GameObject.All and clears
 * AudioSource.Played. Sensor values survive a load, so the constructor resets them. Time.time and
 * PlayerPrefs are never reset, so the assertions rely only on differences within a test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each toy through the example's scenes and commands, one test at a time, since the engine's state
/// is static.
/// </summary>
public class SoundToyTests
{
	/// <summary>
	/// The same list object that AudioSource fills, so reading it shows every clip played since the
	/// test's last load.
	/// </summary>
	static List<(AudioClip clip, float volume)> Played = AudioSource.Played;

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the accelerometer and microphone
	/// before every test.
	/// </summary>
	public SoundToyTests()
	{
		Input.acceleration = Vector3.zero;
		Microphone.amplitude = 0;
	}

	static GameObject Find(string name)
	{
		// Single throws unless exactly one object has the name, so a lookup also checks that the
		// scene built it once.
		return GameObject.All.Single(o => o.name == name);
	}

	static bool Shown(string name)
	{
		return Find(name).activeSelf;
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels()
	{
		Program.Run("load Menu");
		// "Fart Fight" has no case in Load, so the host prints "no scene here" and leaves the
		// scene empty; only the pref and the level name are checked.
		Program.Run("button Fart Fight Single Player");
		Assert.Equal(0, PlayerPrefs.GetInt("DoublePLayer", -1));
		Assert.Equal("Fart Fight", Application.loadedLevelName);
		Program.Run("load Menu");
		Program.Run("button Fart Fight Double");
		Assert.Equal(1, PlayerPrefs.GetInt("DoublePLayer", -1));
		Program.Run("load Menu");
		Program.Run("button Fart Machine");
		Assert.Equal("Fart Machine", Application.loadedLevelName);
		Assert.True(Shown("Fart Machine"));
	}

	[Fact]
	public void TapPlaysAClipAtItsVolumeThenWaitsHalfItsLength()
	{
		Program.Run("load Fart Machine");
		Program.Run("tap");
		(AudioClip clip, float volume) = Played.Single();
		Assert.Contains(Fart_Machin.Instance.AudioList, a => a.Clip == clip && a.Volume == volume);
		Assert.True(Shown("Particle"));
		// A tap right after the first one plays nothing.
		Program.Run("tap");
		Assert.Single(Played);
		// With Clip 2 (1.0 s) this waits 0.5 s, or 25 frames, after which a tap plays again.
		Program.Run("wait " + clip.length / 2);
		Program.Run("tap");
		Assert.Equal(2, Played.Count);
		Program.Run("wait 1.6");
		Assert.False(Shown("Particle"));
	}

	[Fact]
	public void PadPlaysItsClipOrARandomOne()
	{
		Program.Run("load Fart Machine");
		// Pad numbers start at 1, so pad 2 plays AudioList[1]; pad 0 plays one of the list at
		// random.
		Program.Run("pad 2");
		Assert.Same(Fart_Machin.Instance.AudioList[1].Clip, Played.Single().clip);
		Program.Run("wait 1");
		Program.Run("pad 0");
		Assert.Contains(Fart_Machin.Instance.AudioList, a => a.Clip == Played[1].clip);
	}

	[Fact]
	public void ShakePastTheThresholdPlays()
	{
		Program.Run("load Fart Machine");
		// The first reading is taken before Movement mode is on.
		Program.Run("shake 0 0 -1");
		Program.Run("click Movement On");
		// Moving z from -1 to -0.8 plays nothing, but the later move to 0 plays one clip.
		Program.Run("shake 0 0 -0.8");
		Assert.Empty(Played);
		Program.Run("shake 0 0 0");
		Assert.Single(Played);
	}

	[Fact]
	public void LoudMicrophonePlaysThenWaitsTheClipAndATenth()
	{
		Program.Run("load Fart Machine");
		Program.Run("click Sound On");
		// The stub's square wave has a mean absolute value equal to the amplitude, so loudness is
		// 0.05 × 100 = 5 here and 50 at 0.5; only the louder input plays.
		Program.Run("mic 0.05");
		Assert.Empty(Played);
		Program.Run("mic 0.5");
		// Nothing more plays by the clip's length plus 0.06 s, but a second clip follows within
		// another 0.1 s.
		Program.Run("wait " + (Played.Single().clip.length + 0.06f));
		Assert.Single(Played);
		Program.Run("wait 0.1");
		Assert.Equal(2, Played.Count);
		Program.Run("click Sound Off");
		Program.Run("wait 2");
		Assert.Equal(2, Played.Count);
		// Sound Off stops the recording, and MicControlC then ends the device and holds loudness
		// at 0.
		Assert.Equal(0, MicControlC.Instance.loudness);
		Assert.False(Microphone.IsRecording(Microphone.devices[0]));
	}

	[Fact]
	public void ModeButtonsSwapTheirPairAndSetTheMode()
	{
		Program.Run("load Fart Machine");
		Fart_Machin machine = Fart_Machin.Instance;
		foreach ((string on, string off, Func<bool> mode) in new (string, string, Func<bool>)[] {
			("Touch On", "Touch Off", () => machine.isTouch),
			("Sound On", "Sound Off", () => machine.isReccordingMOde && MicControlC.Instance.isStartRecording),
			("Movement On", "Movement Off", () => machine.isTriggerMOde) })
		{
			bool wasOn = mode();
			// Each pair is clicked away from its starting mode first, so both clicks change
			// something.
			foreach (string button in wasOn ? new[] { off, on } : new[] { on, off })
			{
				Program.Run("click " + button);
				Assert.Equal(button == on, mode());
				// A button is shown only while its partner is hidden; after "on" is clicked only
				// "off" stays visible.
				Assert.Equal(button == off, Shown(on));
				Assert.Equal(button == on, Shown(off));
			}
		}
		Program.Run("click Touch Off");
		Program.Run("tap");
		Assert.Empty(Played);
		Animator animator = Find("Touch On").GetComponent<Animator>();
		Program.Run("press Touch On");
		Assert.True(animator.GetBool("IsPressed"));
		Program.Run("release Touch On");
		Assert.False(animator.GetBool("IsPressed"));
	}

	[Fact]
	public void DebugPanelShowsLabelsAndSwitchesTheModes()
	{
		Program.Run("load Fart Machine");
		// Five labels, then three buttons that name the mode each would toggle.
		Assert.Equal(new[] { "0", "0", "0", "0", "0", "[Stop Touch Mode]", "[Start Trigger Mode]", "[Start Recording Mode]" }, GUILayout.Drawn);
		Program.Run("button Stop Touch Mode");
		Program.Run("button Start Trigger Mode");
		Program.Run("button Start Recording Mode");
		// Skip(5) passes over the labels and compares only the three buttons.
		Assert.Equal(new[] { "[Start Touch Mode]", "[Stop Trigger Mode]", "[Stop Recording Mode]" }, GUILayout.Drawn.Skip(5));
		Assert.True(!Fart_Machin.Instance.isTouch && Fart_Machin.Instance.isTriggerMOde && MicControlC.Instance.isStartRecording);
	}

	[Fact]
	public void CushionStartsInTouchModeOnly()
	{
		Program.Run("load Fart Cushion");
		Assert.Empty(GUILayout.Drawn);
		Assert.True(Fart_Machin.Instance.isTouch && !Fart_Machin.Instance.isTriggerMOde && !Fart_Machin.Instance.isReccordingMOde);
		Program.Run("tap");
		Assert.Single(Played);
	}

	[Fact]
	public void WheelSpinsBySwipeAndPlaysTheSegmentItStopsIn()
	{
		Program.Run("load Fart Wheel");
		Transform wheel = Find("Wheel").transform;
		Program.Run("swipe down");
		Program.Run("wait 0.1");
		// A downward swipe turns the wheel into 180 to 360 degrees, while an upward one keeps it
		// within 0 to 180.
		Assert.InRange(wheel.rotation.eulerAngles.z, 180, 360);
		Program.Run("load Fart Wheel");
		wheel = Find("Wheel").transform;
		Program.Run("swipe up");
		Program.Run("wait 0.1");
		Assert.InRange(wheel.rotation.eulerAngles.z, 0, 180);
		float angle = 0;
		// Runs until a clip plays, for at most 1000 steps; angle holds the reading taken just
		// before the step in which the clip played.
		for (int frame = 0; frame < 1000 && Played.Count == 0; frame++)
		{
			angle = wheel.rotation.eulerAngles.z;
			Program.Run("wait 0.02");
		}
		// The segments count down from 340-360 (the first clip) to 0-20 (the last).
		Assert.Same(wheel.GetComponent<FartWheel>().AudioList[(int)((360 - angle) / 20)].Clip, Played.Single().clip);
		Program.Run("load Fart Wheel");
		wheel = Find("Wheel").transform;
		Program.Run("swipe down");
		for (int frame = 0; frame < 1000 && Played.Count == 0; frame++)
		{
			// Rotates by 10 minus the current z so the wheel reads 10 degrees every frame; from
			// 250 it adds −240. Whatever the spin, it stops in segment 17.
			wheel.Rotate(new Vector3(0, 0, 10 - wheel.rotation.eulerAngles.z));
			Program.Run("wait 0.02");
		}
		Assert.Same(wheel.GetComponent<FartWheel>().AudioList[17].Clip, Played.Single().clip);
	}

	[Fact]
	public void JokesPageThroughTheChosenStory()
	{
		Program.Run("load Jokes");
		Program.Run("click Joke 2");
		// Opening a joke hides the list, and the other story stays hidden.
		Assert.False(Shown("List") || Shown("Story 1"));
		Assert.True(Shown("Story 2 Page 1"));
		// Next on the last page and Previous on the first both leave the page unchanged, as the
		// repeated 3 and the opening 1 show.
		foreach ((string button, int page) in new[] { ("Previous", 1), ("Next", 2), ("Next", 3), ("Next", 3), ("Previous", 2) })
		{
			Program.Run("click " + button);
			for (int other = 1; other <= 3; other++)
				Assert.Equal(other == page, Shown("Story 2 Page " + other));
		}
		Program.Run("click Home");
		Assert.True(Shown("List"));
		Assert.False(Shown("Stories"));
		Program.Run("click Joke 1");
		Program.Run("click Next");
		Program.Run("click Previous");
		// Paging a one-page story keeps its only page shown, and story 2 stays hidden.
		Assert.True(Shown("Story 1 Page 1") && !Shown("Story 2"));
	}

	[Fact]
	public void GrenadeClickTriggersTheBlastAndHidesItself()
	{
		Program.Run("load Granade");
		Program.Run("click Granade");
		Assert.True(Find("Blast").GetComponent<Animator>().GetBool("Start"));
		// The click hides both the grenade and its pin, and sets the blast animator's "Start"
		// flag.
		Assert.False(Shown("Granade") || Shown("Pin"));
	}
}
