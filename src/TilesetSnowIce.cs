/*
 * Snow ice tileset: snow groups from the base Awake, then field of view raised to 2.
 */
using UnityEngine;
public class TilesetSnowIce : TilesetSnow {
	public override void Awake() {
		base.Awake();
		fieldOfViewMaxDay = fieldOfViewMaxNight = 2;
	}
}
