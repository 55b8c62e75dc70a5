using UnityEngine;

/// <summary>
/// Holds the on and off button objects that GUIFartMachineClick switches.
/// </summary>
public class GUIFartMachine : MonoBehaviour {

	public static GUIFartMachine Instance;
	public GameObject GUITouchOff;
	public GameObject GUITouchOn;
	public GameObject GUISoundOff;
	public GameObject GUISoundOn;
	public GameObject GUIMovementOff;
	public GameObject GUIMovementOn;
	// Use this for initialization
	void Start () {
		// Instance is assigned in Start, so clicks depend on Start having run.
		Instance =this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void UpdateGUI()
	{

	}
}
