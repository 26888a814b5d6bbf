/*
 * Land field tileset registering the same four groups as the land tileset.
 */
using UnityEngine;
public class TilesetLandField : TilesetConfig {
	private void Awake() {
		tileNames = new string[4][];
		addName(0,1,2,"land-road-");
		addName(1,1,4,"land-earth-");
		addName(2,1,3,"fir-");
		addName(3,2,2,"cornfield-");
	}
}
