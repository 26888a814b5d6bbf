/*
 * A snow battle tileset. Its Awake override replaces tileNames with three groups: snow,
 * snow-to-ice transitions and a single fir.
 */
using UnityEngine;

public class TilesetSnowBattle :TilesetSnow {
	public override void Awake() {
		this.tileNames = new string[][]{
            new string[]{"snow_tile_1","snow_tile_2"},
            new string[]{"snow_tile_ice_transition_1","snow_tile_ice_transition_2","snow_tile_ice_transition_3","snow_tile_ice_transition_4","snow_tile_ice_transition_5"},
            new string[]{"snow-fir-1"}
        };
	}
}
