/*
 * A necropolis battle tileset. In Awake it fills tileNames with five groups of numbered variants,
 * which pickVariantColour searches by name stem.
 */
using UnityEngine;

public class TilesetNecropolisBattle : TilesetConfig {
    void Awake() {
		this.tileNames = new string[][]{
			new string[]{"dark_grass_transition_1","dark_grass_transition_2","dark_grass_transition_3","dark_grass_transition_4"},
	        new string[]{"dark_grass_1","dark_grass_2","dark_grass_3"},
	        new string[]{"bush_round_1","bush_round_2","bush_round_3","bush_round_4"},
	        new string[]{"fir_creepy_1","fir_creepy_2","fir_creepy_3"},
	        new string[]{"dark_ground_1","dark_ground_2"}
		};
    }
}
