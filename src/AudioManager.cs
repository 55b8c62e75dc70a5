using UnityEngine;

/// <summary>
/// Plays sound effects through the AudioSource on its own object.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager Instance;
	// Use this for initialization
	void Start () {
		Instance =this;
	}

	public static void PlaySoundFx(clsAudio item)
	{
		Instance.GetComponent<AudioSource>().PlayOneShot(item.Clip,item.Volume);
	}
}
