/*
 * Spins a wheel transform after each swipe and plays a sound chosen by the angle where it stops.
 * OnEnable and OnDisable subscribe and unsubscribe the swipe-end handler. That handler sets the
 * direction, resets the speed to SpeedRoate and picks a random decay rate. Update then eases the
 * speed toward -1 each frame, turning the wheel by that many degrees about z. When the speed first
 * goes negative, it stops spinning and passes the wheel's z angle to PlaySound.
 */
using UnityEngine;
using System.Collections.Generic;

public class FartWheel : MonoBehaviour {

	public float DragThrashHole =1f;
	public Transform Weel;
	/// <summary>
	/// True while the wheel is spinning; set by a swipe end and cleared by Update once the speed
	/// goes negative.
	/// </summary>
	bool isSwipeStarted =false;
	float y;
	float Power;
	float speed;
	/// <summary>
	/// Degrees the wheel turns per frame.
	/// </summary>
	float currentSpeed;
	public List<clsAudio> AudioList = new List<clsAudio>();
	/// <summary>
	/// Lerp rate for the slowdown; a larger value stops the wheel sooner.
	/// </summary>
	float SpeedReducer;

	/// <summary>
	/// Starting speed in degrees per frame for every new spin.
	/// </summary>
	public float SpeedRoate=5f;

	/// <summary>
	/// Up swipes turn the wheel in the positive z direction; every other swipe type turns it the
	/// negative way.
	/// </summary>
	bool isSwipeUp;
	void OnEnable()
	{
		EasyTouch.On_SwipeStart += HandleOn_SwipeStart;
		EasyTouch.On_SwipeEnd += HandleOn_SwipeEnd;
	}

	void OnDisable()
	{
		EasyTouch.On_SwipeStart -= HandleOn_SwipeStart;
		EasyTouch.On_SwipeEnd -= HandleOn_SwipeEnd;
	}
	void HandleOn_SwipeStart (Gesture gesture)
	{
		y = Mathf.Abs(Input.mousePosition.y);
	}

	void HandleOn_SwipeEnd (Gesture gesture)
	{
		if(gesture.swipe == EasyTouch.SwipeType.Up)
		{
			isSwipeUp= true;
		}else
		{
			isSwipeUp =false;
		}
		isSwipeStarted = true;
		// A new swipe restarts at full speed even if the wheel is still turning.
		currentSpeed = SpeedRoate;
		SpeedReducer = Random.Range(0.5f,2.3f);
	}



	// Use this for initialization
	void Start () {
		currentSpeed = SpeedRoate;
	}
	
	// Update is called once per frame
	void Update () {
		if(isSwipeStarted)
		{
			// The target is -1 rather than 0, so the speed actually crosses zero and the spin
			// ends. For example, with speed 5, deltaTime 0.02 and reducer 1, the speed becomes 5 +
			// (-1 - 5) * 0.02 = 4.88.
			currentSpeed= Mathf.Lerp(currentSpeed,-1,Time.deltaTime *SpeedReducer);


			if(currentSpeed < 0)
			{
				isSwipeStarted =false;


				// The angle is read before this frame's rotation, so the sound reflects the
				// position before the last small reverse step below.
				PlaySound(Weel.rotation.eulerAngles.z);



			}
			if(isSwipeUp)
			{
				Weel.Rotate( new Vector3(0,0,currentSpeed));
			}else
			{
				Weel.Rotate( new Vector3(0,0,-currentSpeed));
			}
		}
	}

	/// <summary>
	/// angle is the z of eulerAngles, so it lies in 0 to 360. AudioList needs 18 entries. Example:
	/// 275 is above 260, so it plays entry 4.
	/// </summary>
	void PlaySound(float angle)
	{
		// Each branch covers a 20-degree band, checked from the top down. Anything at or below 20
		// falls through to the last entry.
		if(angle > 340f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[0].Clip,AudioList[0].Volume);
		}else if(angle > 320f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[1].Clip,AudioList[1].Volume);
		}else if(angle > 300f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[2].Clip,AudioList[2].Volume);
		}else if(angle > 280f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[3].Clip,AudioList[3].Volume);
		}else if(angle > 260f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[4].Clip,AudioList[4].Volume);
		}else if(angle > 240f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[5].Clip,AudioList[5].Volume);
		}else if(angle > 220f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[6].Clip,AudioList[6].Volume);
		}else if(angle > 200f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[7].Clip,AudioList[7].Volume);
		}else if(angle > 180f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[8].Clip,AudioList[8].Volume);
		}else if(angle > 160f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[9].Clip,AudioList[9].Volume);
		}else if(angle > 140f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[10].Clip,AudioList[10].Volume);
		}else if(angle > 120f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[11].Clip,AudioList[11].Volume);
		}else if(angle > 100f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[12].Clip,AudioList[12].Volume);
		}else if(angle > 80f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[13].Clip,AudioList[13].Volume);
		}else if(angle > 60f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[14].Clip,AudioList[14].Volume);
		}else if(angle > 40f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[15].Clip,AudioList[15].Volume);
		}else if(angle > 20f)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[16].Clip,AudioList[16].Volume);
		}else
		{
			GetComponent<AudioSource>().PlayOneShot(AudioList[17].Clip,AudioList[17].Volume);
		}
	}
}
