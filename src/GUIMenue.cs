/*
 * Immediate-mode menu whose buttons load scenes by name. Both Fart Fight buttons load the same
 * scene and differ only in the value stored under the PlayerPrefs key DoublePLayer.
 */
using UnityEngine;

public class GUIMenue : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		if(GUILayout.Button("Fart Drums"))
		{
			Application.LoadLevel("Drums");
		}
		if(GUILayout.Button("Fart Box"))
		{
			Application.LoadLevel("Fart Box");
		}
		if(GUILayout.Button("Fart Cushion"))
		{
			Application.LoadLevel("Fart Cushion");
		}
		if(GUILayout.Button("Fart Fight Single Player"))
		{
            // Stores 0 for one player before loading; the double button stores 1.
            PlayerPrefs.SetInt("DoublePLayer", 0);
			Application.LoadLevel("Fart Fight");
		}

		if(GUILayout.Button("Fart Fight Double"))
		{
            PlayerPrefs.SetInt("DoublePLayer", 1);
            Application.LoadLevel("Fart Fight");
		}
		if(GUILayout.Button("Fart Machine"))
		{
			Application.LoadLevel("Fart Machine");
		}
        if (GUILayout.Button("Talking Ass"))
        {
            Application.LoadLevel("Talking Ass");
        }
	}
}
