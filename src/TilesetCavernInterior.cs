/*
 * Cavern interior tileset registering two cavern tile name groups.
 */
using UnityEngine;
public class TilesetCavernInterior : TilesetConfig {
	private void Awake() {
		tileNames = new string[2][];
        addName(0, 2, 2, "tile_cavern_");
		addName(1, 1, 4, "tile_cavern_grass_transition_");
	}
}
