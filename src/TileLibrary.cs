/*
 * Declares tile state and type enums plus shadow and level-up effect prefabs, reached at runtime
 * by tag lookup.
 */
using UnityEngine;

public class TileLibrary : MonoBehaviour {

	public enum TILESTATE {
		GROUND,
		DECO,
		ROAD,
		ROAD_HIDDEN
	};
	
	public enum TILETYPE {
		NORMAL,
		EVENT_BUILDING
	};
	
    public GameObject prefabShadow;
    public GameObject fxLevelUp;

	public static TileLibrary GetInstance() {
		// Searches the scene on every call; throws when no object carries this tag.
		return GameObject.FindGameObjectWithTag("TileLibrary").GetComponent<TileLibrary>();
	}
}
