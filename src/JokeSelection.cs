/*
 * Only holds a StoryIndex value set in the inspector.
 */
using UnityEngine;

public class JokeSelection : MonoBehaviour {

    public int StoryIndex;
}
