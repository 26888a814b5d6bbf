/*
 * Searches for the WorldContainer-tagged object on every call.
 */
using UnityEngine;

public class WorldContainer : MonoBehaviour {

	public static WorldContainer GetInstance(){
		return GameObject.FindGameObjectWithTag ("WorldContainer").GetComponent<WorldContainer> ();
	}
}
