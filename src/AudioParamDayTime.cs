/*
 * Feeds WorldCamera's night value into the event's "daytime" parameter. It writes the value either
 * directly or through a HOTween tween on tweenValue1, and each step of the tween pushes the
 * tweened value into the parameter.
 */
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;

using UnityEngine;

[Serializable]
public class	AudioParamDayTime : AudioParam {
	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	dayInstance;
	public float	tweenDuration = 2;
	public EaseType	easeType;
	[System.NonSerialized]
	public float	tweenValue1 = -1;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("daytime", out this.dayInstance);
	}

	public override bool	update() {
		if (base.update() == false)
			return (false);
		// While tweenValue1 is -1, the parameter follows night directly and diff stays 0.
		// Otherwise diff measures the gap. For example, tweenValue1 = 1 and night = 0 give diff =
		// 1 - 0 = 1. tweenValue1 = 0.5 and night = -0.6 give diff = 0.6 + 0.5 = 1.1.
		float	diff = 0;
		if (tweenValue1 == -1)
			this.dayInstance.setValue(WorldCamera.GetInstance().night);
		else if (tweenValue1 == 1)
			diff = 1 - Mathf.Abs(WorldCamera.GetInstance().night);
		else
			diff = Mathf.Abs(WorldCamera.GetInstance().night) + Mathf.Abs(tweenValue1);
		// A gap of 1 or more starts a tween of tweenValue1 toward the current night value over
		// tweenDuration seconds. HOTween finds the field by its name.
		if (diff >= 1) {
			TweenParms parms = new TweenParms();
			parms.Prop("tweenValue1", WorldCamera.GetInstance().night);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);
			GameConfig.DebugLogSound("Sound param night = " + WorldCamera.GetInstance().night + " pour " + this.asset.assetName);
		}
		return (true);
	}
	
	private void	changeValue1() {
		if (this.dayInstance == null)
			return ;
		// On touch devices the tween still runs, but the parameter is not written.
		if (DeviceUtils.isTouch() == true)
			return ;
		this.dayInstance.setValue(this.tweenValue1);
	}
}
