/*
 * Adds a "hit" parameter to an audio asset's event. init looks the parameter up once, and play
 * sets it to 1 or 0 before the normal play on the given object.
 */
using System;
using UnityEngine;

[Serializable]
public class	AudioAssetHit : AudioAsset {
	[System.NonSerialized]
	private	FMOD.Studio.ParameterInstance	hitInstance;

	public override bool	init() {
		if (base.init() == false)
			return (false);
		this.evt.getParameter("hit", out this.hitInstance);
		return (true);
	}
	
	public void	play(bool hit, GameObject go) {
		if (GameConfig.DISABLE_SOUND)
			return ;
		if (this.evt == null) {
			GameConfig.DebugLogSound("Audio : evt null");
			return ;
		}
		// If init found no "hit" parameter, the sound still plays and the parameter is left as it
		// was.
		if (hitInstance != null) {
			if (hit == true) {
				hitInstance.setValue(1);
			} else {
				hitInstance.setValue(0);
			}
		}
		play(go);
	}
}
