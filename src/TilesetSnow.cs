/*
 * Snow tileset with five name groups; subclasses reuse or extend its virtual Awake.
 */
using UnityEngine;
public class TilesetSnow : TilesetConfig {
	public virtual void Awake() {
		tileNames = new string[5][];
		addName(0,1,2,"snow_tile_");
		addName(1,1,5,"snow_tile_grass_transition_");
		addName(2,1,5,"snow_tile_ice_transition_");
		addName(3,1,1,"snow-fir-");
		addName(4,1,1,"nordic_house_") ;
	}
}
