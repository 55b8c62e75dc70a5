using UnityEngine;

public class Granade : MonoBehaviour {
	public GameObject DeActivateObject;
	public Animator Am;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Am should sit on an object that stays active, because this object and DeActivateObject are
	/// hidden right after the trigger.
	/// </summary>
	void OnClick()
	{
		Am.SetTrigger("Start");
		gameObject.SetActive(false);
		DeActivateObject.SetActive(false);
	}
}
