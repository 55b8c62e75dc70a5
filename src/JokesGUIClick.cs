/*
 * Routes a click by ClickType: Home returns to the list, while Next and Previous page through
 * StoryBord.instance.
 */
using UnityEngine;

public class JokesGUIClick : MonoBehaviour {

	public enumJokeClickType ClickType;
	public GameObject StoryBordRoot;
	public GameObject LIstRoot;
	void OnClick()
	{

		switch (ClickType) 
		{
		case enumJokeClickType.Home:
			LIstRoot.SetActive(true);
			StoryBordRoot.SetActive(false);
			// StoryBord.instance points to the last enabled board.
			StoryBord.instance.gameObject.SetActive(false);
			break;
		case enumJokeClickType.Next:
			StoryBord.instance.MoveNext();
			break;
		case enumJokeClickType.Previous:
			StoryBord.instance.MovePrevious();
			break;
		}



	}

}
