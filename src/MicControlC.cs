using UnityEngine;

/// <summary>
/// Records from the first microphone device while isStartRecording is set, and keeps loudness at
/// the mean amplitude of the newest samples times sensitivity.
/// </summary>
public class MicControlC : MonoBehaviour {
	public static MicControlC Instance;
	public bool isStartRecording;
	public float loudness;
	public float sensitivity =100f;
	public int SampleCount =128;
	AudioClip clip;
	// Use this for initialization
	void Start () {
		Instance =this;
	}

	// Update is called once per frame
	void Update () {
		string device = Microphone.devices[0];
		if(!isStartRecording)
		{
			if(Microphone.IsRecording(device))
				Microphone.End(device);
			loudness =0;
			return;
		}
		if(!Microphone.IsRecording(device))
			clip = Microphone.Start(device,true,1,44100);

		int position = Microphone.GetPosition(device) -SampleCount;
		if(position < 0)
			return;
		float[] samples = new float[SampleCount];
		clip.GetData(samples,position);
		float sum =0;
		foreach(float sample in samples)
			sum += Mathf.Abs(sample);
		loudness = sum /SampleCount *sensitivity;
	}
}
