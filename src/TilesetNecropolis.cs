/*
 * Necropolis tileset registering five name groups of grass, grass transition, bush, fir and ground
 * tiles.
 */
using UnityEngine;
public class TilesetNecropolis : TilesetConfig {
    private void Awake() {
        tileNames = new string[5][];
        addName(0, 1, 4, "dark_grass_transition_");
        addName(1, 1, 3, "dark_grass_");
        addName(2, 1, 4, "bush_round_");
        addName(3, 1, 3, "fir_creepy_");
        addName(4, 1, 2, "dark_ground_");
    }
}
