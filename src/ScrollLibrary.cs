/*
 * Singleton that holds ground prefabs and hands out the first one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollLibrary : Singleton<ScrollLibrary> {

	public List<GameObject> groundPrefabs = new List<GameObject>();

	public GameObject getScroll(bool walkable)
	{
		// Returns index 0 whatever walkable is; an empty list throws ArgumentOutOfRangeException.
		return groundPrefabs[0];
	}
}
