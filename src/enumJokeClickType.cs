/*
 * Names three click kinds, numbered from zero: Next, Previous, Home.
 */
using UnityEngine;

public enum enumJokeClickType {
	Next, Previous, Home
}
