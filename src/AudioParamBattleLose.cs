/*
 * Sets the event's "loose" parameter to 1 once a battle ends in a loss, and back to 0 when the
 * world map leaves battle. isLose latches the value so that each change is sent only once.
 */
using System;
using UnityEngine;

[Serializable]
public class	AudioParamBattleLose : AudioParam {
	[System.NonSerialized]
	private	FMOD.Studio.ParameterInstance	battleInstance;
	[System.NonSerialized]
	private	bool	isLose = false;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("loose", out this.battleInstance);
	}
	
	public override bool	update() {
		if (base.update() == false)
			return (false);
		// This reads only the battle state and result singletons. Unlike the win check, it does
		// not also test that the world map is in battle.
		if (Singleton<BattleState>.Instance.currentState == BattleState.State.End && Singleton<Battle>.Instance.winState == Battle.BattleWinState.Lose && this.isLose == false) {
			this.isLose = true;
			this.battleInstance.setValue(1);
			GameConfig.DebugLogSound("Sound param loose = 1 pour " + this.asset.assetName);
		}
		if (WorldMapState.GetInstance().isInBattle() == false && this.isLose == true) {
			this.isLose = false;
			this.battleInstance.setValue(0);
			GameConfig.DebugLogSound("Sound param loose = 0 pour " + this.asset.assetName);
		}
		return (true);
	}
}
