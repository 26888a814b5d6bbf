/*
 * Sets the event's "win" parameter to 1 once a world-map battle ends in victory. When the world
 * map leaves battle, it resets the parameter to 0 and fires the event's "KeyOFF" cue. isWin
 * latches, so each step happens once per battle.
 */
using UnityEngine;
using System;

[Serializable]
public class	AudioParamBattleWin : AudioParam {
	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	battleInstance;
	[System.NonSerialized]
	private bool	isWin = false;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("win", out this.battleInstance);
	}
	
	public override bool	update() {
		if (base.update() == false)
			return (false);
		if (WorldMapState.GetInstance().isInBattle() == true && Singleton<BattleState>.Instance.currentState == BattleState.State.End && Singleton<Battle>.Instance.winState == Battle.BattleWinState.Win && this.isWin == false) {
			this.isWin = true;
			this.battleInstance.setValue(1);
			GameConfig.DebugLogSound("Sound param win = 1 pour " + this.asset.assetName);
		}
		if (WorldMapState.GetInstance().isInBattle() == false && this.isWin == true) {
			this.isWin = false;
			this.battleInstance.setValue(0);
			GameConfig.DebugLogSound("Sound param win = 0 pour " + this.asset.assetName);

			FMOD.Studio.CueInstance cue;
			// The null check lets events that have no KeyOFF cue skip the trigger.
			this.asset.evt.getCue("KeyOFF", out cue);
			if (cue != null)
				cue.trigger();
		}
		return (true);
	}
}
