/*
 * Fades the event's "rain" parameter to 1 when the world weather turns to rain, and to 0 when the
 * rain stops or a battle begins. weather holds the last state acted on. Each change starts a
 * HOTween tween on tweenValue1, and every step of the tween is copied into the parameter.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;


[Serializable]
public class	AudioParamRain : AudioParam {
	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	rainInstance;
	public float	tweenDuration = 2;
	public EaseType	easeType;
	[System.NonSerialized]
	private	WorldTime.WeatherState	weather = WorldTime.WeatherState.None;
	[System.NonSerialized]
	public	float	tweenValue1 = 0;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("rain", out this.rainInstance);
	}
	
	public override bool	update() {
		if (base.update() == false)
			return (false);
		// In battle, the rain fades out once and weather is reset to None. update then reports
		// false, so the weather checks below are skipped. After the battle, if it is still
		// raining, the rain fades back in because weather no longer equals Rain.
		if (WorldMapState.GetInstance().isInBattle() == true) {
			if (this.weather != WorldTime.WeatherState.None) {
				this.weather = WorldTime.WeatherState.None;

				TweenParms parms = new TweenParms();
				parms.Prop("tweenValue1", 0f);
				parms.Ease(this.easeType);
				parms.OnUpdate(this.changeValue1);
				HOTween.To(this, tweenDuration, parms);
				GameConfig.DebugLogSound("Sound param rain = 0 pour " + this.asset.assetName);
			}
			return (false);
		}
		if (WorldTime.GetInstance().currentWeather == WorldTime.WeatherState.Rain && this.weather != WorldTime.WeatherState.Rain) {
			this.weather = WorldTime.WeatherState.Rain;
			TweenParms parms = new TweenParms();
			parms.Prop("tweenValue1", 1f);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);
			GameConfig.DebugLogSound("Sound param rain = 1 pour " + this.asset.assetName);

		}
		if (WorldTime.GetInstance().currentWeather != WorldTime.WeatherState.Rain && this.weather == WorldTime.WeatherState.Rain) {
			// This stores the new weather instead of None. That value is still not Rain, so the
			// fade-in branch can fire again when rain returns.
			this.weather = WorldTime.GetInstance().currentWeather;
			TweenParms parms = new TweenParms();
			parms.Prop("tweenValue1", 0f);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);
			GameConfig.DebugLogSound("Sound param rain = 0 pour " + this.asset.assetName);
		}
		return (true);
	}
	
	private void	changeValue1() {
		if (this.rainInstance == null)
			return ;
		if (DeviceUtils.isTouch() == true)
			return ;
		this.rainInstance.setValue(this.tweenValue1);
	}
}
