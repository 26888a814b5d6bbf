/*
 * Castle interior tileset with one tile name group, castle_floor_.
 */
using UnityEngine;

public class TilesetCastleInterior : TilesetConfig {
	private void Awake() {
		tileNames = new string[1][];
		addName(0, 2, 2, "castle_floor_");
	}
}
