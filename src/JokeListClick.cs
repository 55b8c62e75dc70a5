/*
 * Saves StoryIndex to PlayerPrefs, then shows the story board and hides the list.
 */
using UnityEngine;

public class JokeListClick : MonoBehaviour {
	public GameObject ListRoot;
	public GameObject StroyBoardObj;
	public int StoryIndex;

	void OnClick()
	{
        PlayerPrefs.SetInt("StoryIndex", StoryIndex);
        StroyBoardObj.SetActive(true);
		ListRoot.SetActive(false);
	}

    
}
