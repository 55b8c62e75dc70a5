// A small working replacement for the EasyTouch gesture asset: its component turns the mouse of
// Input into tap and swipe events.
using System;
using UnityEngine;

public class Gesture
{
	public EasyTouch.SwipeType swipe;
}

public class EasyTouch : MonoBehaviour
{
	public enum SwipeType { None, Left, Right, Up, Down }

	public static event Action<Gesture> On_SimpleTap, On_SwipeStart, On_SwipeEnd;

	/// <summary>How far, in pixels, a press must move to become a swipe.</summary>
	public float swipeTolerance = 5f;
	bool isDown, isSwiping;
	Vector3 pressedAt;

	void Update()
	{
		Vector3 position = Input.mousePosition;
		if (Input.GetMouseButton(0))
		{
			if (!isDown)
			{
				isDown = true;
				pressedAt = position;
			}
			else if (!isSwiping && Vector3.Distance(pressedAt, position) > swipeTolerance)
			{
				isSwiping = true;
				On_SwipeStart?.Invoke(new Gesture());
			}
		}
		else if (isDown)
		{
			isDown = false;
			if (!isSwiping)
			{
				On_SimpleTap?.Invoke(new Gesture());
				return;
			}
			isSwiping = false;
			float dx = position.x - pressedAt.x, dy = position.y - pressedAt.y;
			SwipeType swipe = Math.Abs(dx) > Math.Abs(dy) ? (dx > 0 ? SwipeType.Right : SwipeType.Left) : (dy > 0 ? SwipeType.Up : SwipeType.Down);
			On_SwipeEnd?.Invoke(new Gesture { swipe = swipe });
		}
	}
}
