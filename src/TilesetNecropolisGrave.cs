/*
 * Necropolis grave tileset: the five necropolis groups plus a sixth group of tomb tiles.
 */
using UnityEngine;
public class TilesetNecropolisGrave : TilesetConfig {
	private void Awake() {
		tileNames = new string[6][];
        addName(0, 1, 4, "dark_grass_transition_");
        addName(1, 1, 3, "dark_grass_");
        addName(2, 1, 4, "bush_round_");
        addName(3, 1, 3, "fir_creepy_");
        addName(4, 1, 2, "dark_ground_");
		addName(5,1,6,"tomb_");
	}
}
