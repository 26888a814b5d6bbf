/*
 * Fades the event's "main_menu" parameter to 1 while the guild state is NewGame, Mercenaries,
 * Options or Achievements, and back to 0 in any other state. mainMenuOpen latches which side the
 * last tween aimed at. Only moving into or out of that group starts a new tween over tweenDuration
 * seconds.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;


[Serializable]
public class	AudioParamMainMenu : AudioParam {
	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	mainMenuInstance;
	[System.NonSerialized]
	private bool	mainMenuOpen = false;
	public float	tweenDuration = 2;
	public EaseType	easeType;
	[System.NonSerialized]
	public	float	tweenValue1 = 0;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("main_menu", out this.mainMenuInstance);
	}
	
	public override bool	update() {
		if (base.update() == false)
			return (false);
		if ((GuildState.GetInstance().currentState == GuildState.State.NewGame
			|| GuildState.GetInstance().currentState == GuildState.State.Mercenaries
			|| GuildState.GetInstance().currentState == GuildState.State.Options
			|| GuildState.GetInstance().currentState == GuildState.State.Achievements)
			&& this.mainMenuOpen == false) {
			this.mainMenuOpen = true;
			
			TweenParms parms = new TweenParms();
			// The tween reaches the parameter only through changeValue1. That method skips the
			// write on touch devices and when the parameter was not found.
			parms.Prop("tweenValue1", 1f);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);
			
			GameConfig.DebugLogSound("Sound param main_menu = 1 pour " + this.asset.assetName);
		}
		// This test is the exact negation of the one above, so at most one branch runs per update.
		// Moving between two states inside the group starts no tween.
		if (GuildState.GetInstance().currentState != GuildState.State.NewGame
			&& GuildState.GetInstance().currentState != GuildState.State.Mercenaries
			&& GuildState.GetInstance().currentState != GuildState.State.Options
			&& GuildState.GetInstance().currentState != GuildState.State.Achievements
			&& this.mainMenuOpen == true) {
			this.mainMenuOpen = false;
			
			TweenParms parms = new TweenParms();
			parms.Prop("tweenValue1", 0f);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);
			
			GameConfig.DebugLogSound("Sound param main_menu = 0 pour " + this.asset.assetName);
		}
		return (true);
	}
	
	private void	changeValue1() {
		if (this.mainMenuInstance == null)
			return ;
		if (DeviceUtils.isTouch() == true)
			return ;
		this.mainMenuInstance.setValue(this.tweenValue1);
	}
}
