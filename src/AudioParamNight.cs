/*
 * Feeds WorldCamera's night value into the event's "night" parameter. It writes the value either
 * directly or through a HOTween tween on tweenValue1, and each step of the tween pushes the
 * tweened value into the parameter.
 */
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;

using UnityEngine;

[Serializable]
public class	AudioParamNight : AudioParam {
	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	nightInstance;
	public float	tweenDuration = 2;
	public EaseType	easeType;
	[System.NonSerialized]
	public	float	tweenValue1 = -1;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("night", out this.nightInstance);
	}

	public override bool	update() {
		if (base.update() == false)
			return (false);
		// While tweenValue1 is -1, the parameter follows night directly and diff stays 0.
		// Otherwise diff measures the gap. For example, tweenValue1 = 1 and night = 0.2 give diff
		// = 1 - 0.2 = 0.8, so no tween starts. tweenValue1 = -0.5 and night = 0.7 give diff = 1.2,
		// so a tween starts.
		float	diff = 0;
		if (tweenValue1 == -1)
			this.nightInstance.setValue(WorldCamera.GetInstance().night);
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
		if (this.nightInstance == null)
			return ;
		// On touch devices the tween still runs, but the parameter is not written.
		if (DeviceUtils.isTouch() == true)
			return ;
		this.nightInstance.setValue(this.tweenValue1);
	}
}
