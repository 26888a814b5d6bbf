/*
 * Interior tileset registering one ground tile name group.
 */
using UnityEngine;

public class TilesetInterior : TilesetConfig {
	private void Awake() {
		tileNames = new string[1][];
		addName(0, 1, 1, "interior-ground-");
	}
}
