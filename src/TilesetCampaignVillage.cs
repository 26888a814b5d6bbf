/*
 * Campaign village tileset: field of view capped at 1, with three tile name groups.
 */
using UnityEngine;
public class TilesetCampaignVillage : TilesetConfig {
	private void Awake() {
		fieldOfViewMaxDay = fieldOfViewMaxNight = 1;
		tileNames = new string[3][];
		addName(0, 3, 5, "land-road-");
		addName(1, 1, 4, "land-earth-") ;
		addName(2, 1, 3, "fir-") ;
	}
}
