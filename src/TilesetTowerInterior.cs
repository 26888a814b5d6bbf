/*
 * Tower interior tileset using one castle floor name group.
 */
using UnityEngine;

public class TilesetTowerInterior : TilesetConfig {
	private void Awake() {
		tileNames = new string[1][];
		addName(0, 2, 2, "castle_floor_");
	}
}
