/*
 * Ruin tileset with three autumn name groups; Awake is virtual so subclasses inherit it.
 */
using UnityEngine;
public class TilesetRuin : TilesetConfig {
	public virtual void Awake() {
        tileNames = new string[3][];
        addName(0, 1, 1, "land_autumn_grass_");
		addName(1,1,1,"maple_tree_");
		addName(2,1,4,"land_autumn_leaves_transition_");
	}
}
