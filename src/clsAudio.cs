using UnityEngine;

/// <summary>
/// One entry of a clip list: the clip and the volume it plays at.
/// </summary>
[System.Serializable]
public class clsAudio {
	public AudioClip Clip;
	public float Volume;
}
