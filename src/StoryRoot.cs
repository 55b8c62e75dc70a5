/*
 * Activates the first StoryBords entry whose StoryBordINdex equals the saved StoryIndex, which
 * defaults to 0; if none match, nothing is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryRoot : MonoBehaviour {

	public List<StoryBord> StoryBords= new List<StoryBord>();
	void  OnEnable ()
    {
        int storyIndex = PlayerPrefs.GetInt("StoryIndex", 0);
        StoryBord item = StoryBords.Find((StoryBord m) => { return m.StoryBordINdex ==storyIndex; });
        if (item != null)
        {
            item.gameObject.SetActive(true);
        }

	}
}
