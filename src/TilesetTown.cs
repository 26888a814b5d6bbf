/*
 * Town tileset with nine name groups of stone, house, slum house and shop tiles; Awake is virtual
 * for subclasses.
 */
using UnityEngine;
public class TilesetTown : TilesetConfig {
	public virtual void Awake() {
		tileNames = new string[9][];
		addName(0,1,1,"stone-");
		addName(1,1,4,"stone-land-");
		addName(2,1,4,"stone-dirt-");
		addName(3,1,6,"house-") ;
		addName(4,1,1,"stone-round-");
		addName(5,1,1,"slum_house_l_");
		addName(6,1,1,"slum_house_r_");
		addName(7,1,1,"shop-l-");
		addName(8,1,1,"shop-r-");
	}
}
