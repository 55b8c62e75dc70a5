/*
 * Each button carries a ClickType. On click, it swaps the visible On/Off pair on
 * GUIFartMachine.Instance and sets the matching mode flag on Fart_Machin.Instance. Both instances
 * must already be set, and both are set in Start.
 */
using UnityEngine;

public class GUIFartMachineClick : MonoBehaviour {


	public enumFartMachineClickType ClickType;

	void OnClick()
	{
		switch(ClickType)
		{
		case enumFartMachineClickType.TouchOn:
			// Pressing On shows the Off button and hides itself, so the two objects act as one
			// toggle.
			GUIFartMachine.Instance.GUITouchOff.SetActive(true);
			GUIFartMachine.Instance.GUITouchOn.SetActive(false);
			Fart_Machin.Instance.isTouch =true;
			break;
		case enumFartMachineClickType.TouchOff:
			GUIFartMachine.Instance.GUITouchOff.SetActive(false);
			GUIFartMachine.Instance.GUITouchOn.SetActive(true);
			Fart_Machin.Instance.isTouch=false;
			break;

		case enumFartMachineClickType.SoundOn:
			GUIFartMachine.Instance.GUISoundOff.SetActive(true);
			GUIFartMachine.Instance.GUISoundOn.SetActive(false);
			Fart_Machin.Instance.isReccordingMOde = true;
			// Sound mode also switches microphone capture on MicControlC, matching the debug
			// buttons in Fart_Machin.
			MicControlC.Instance.isStartRecording=true;
			break;
		case enumFartMachineClickType.SoundOff:
			GUIFartMachine.Instance.GUISoundOff.SetActive(false);
			GUIFartMachine.Instance.GUISoundOn.SetActive(true);
			Fart_Machin.Instance.isReccordingMOde =false;
			MicControlC.Instance.isStartRecording=false;
			break;

		case enumFartMachineClickType.MovementOn:
			GUIFartMachine.Instance.GUIMovementOff.SetActive(true);
			GUIFartMachine.Instance.GUIMovementOn.SetActive(false);
			Fart_Machin.Instance.isTriggerMOde =true;
			break;
		case enumFartMachineClickType.MovementOff:
			GUIFartMachine.Instance.GUIMovementOff.SetActive(false);
			GUIFartMachine.Instance.GUIMovementOn.SetActive(true);
			Fart_Machin.Instance.isTriggerMOde =false;
			break;

		}
	}

	void OnPress(bool isDown)
	{
		// The Animator is optional; without one, presses have no visual response.
		if(GetComponent<Animator>())
		GetComponent<Animator>().SetBool("IsPressed",isDown);
	}
}
