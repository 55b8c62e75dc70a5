using UnityEngine;

public class MyRandomSystem {

	/// <summary>
	/// Returns an index from min to max - 1.
	/// </summary>
	public static int GetRandomNumber(int min, int max)
	{
		return Random.Range(min,max);
	}
}
