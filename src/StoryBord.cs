using UnityEngine;
using System.Collections.Generic;

public class StoryBord : MonoBehaviour {
	public static StoryBord instance;
	public List<GameObject> StoryLines = new List<GameObject>();
	public int StoryBordINdex;
	[HideInInspector]
	public int StoryLineIndex;

	/// <summary>
	/// Enabling claims instance and always restarts on the first page, so StoryLines needs at least
	/// one entry.
	/// </summary>
	void OnEnable()
	{
		instance= this;
		StoryLineIndex =0;
		foreach(GameObject item in StoryLines)
		{
			item.SetActive(false);
		}
		StoryLines[0].SetActive(true);
	}

	public void MoveNext()
	{
		StoryLineIndex ++;
		// The index is clamped to the last page, which stays shown.
		if(StoryLineIndex >= StoryLines.Count)
		{
			StoryLineIndex = StoryLines.Count -1;
			return;
		}
		StoryLines[StoryLineIndex -1].SetActive(false);
		StoryLines[StoryLineIndex].SetActive(true);
	}

	public void MovePrevious()
	{
		StoryLineIndex --;
		// The index is clamped to the first page, which stays shown.
		if(StoryLineIndex < 0)
		{
			StoryLineIndex = 0;
			return;
		}
		StoryLines[StoryLineIndex +1].SetActive(false);
		StoryLines[StoryLineIndex].SetActive(true);
	}
}
