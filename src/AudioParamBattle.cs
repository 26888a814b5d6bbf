/*
 * Copies whether the world map is in battle into the event's "battle" parameter. inBattle holds
 * the last value sent, so setValue runs only when that value changes, not on every update.
 */
using UnityEngine;
using System;

[Serializable]
public class	AudioParamBattle : AudioParam {
	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	battleInstance;
	[System.NonSerialized]
	private bool	inBattle = false;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		// When sound is disabled this lookup is skipped and battleInstance stays unset. update
		// never reaches it then, because the base gate returns false first.
		asset.evt.getParameter("battle", out this.battleInstance);
	}
	
	public override bool	update() {
		if (base.update() == false)
			return (false);
		if (WorldMapState.GetInstance().isInBattle() == true && this.inBattle == false) {
			this.inBattle = true;
			this.battleInstance.setValue(1);
			GameConfig.DebugLogSound("Sound param battle = 1 pour " + this.asset.assetName);
		}
		if (WorldMapState.GetInstance().isInBattle() == false && this.inBattle == true) {
			this.inBattle = false;
			this.battleInstance.setValue(0);
			GameConfig.DebugLogSound("Sound param battle = 0 pour " + this.asset.assetName);
		}
		return (true);
	}
}
