using UnityEngine;

// Tiles set inside building 
public class TilesetNeighboors : TilesetConfig {
	void Awake() {
		// With no names, pickVariantColour returns the name unchanged and does not look any
		// further.
		this.tileNames = new string[][]{};
	}
}
