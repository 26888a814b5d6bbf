/*
 * Fades the event's "inventory" parameter between 0 and 1 as the inventory window opens and
 * closes. inventoryOpen latches the window state, so a tween starts only on a change. Each tween
 * moves tweenValue1 over tweenDuration seconds with easeType, and every step copies the value into
 * the parameter.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;


[Serializable]
public class	AudioParamInventory : AudioParam {

	[System.NonSerialized]
	private FMOD.Studio.ParameterInstance	inventoryInstance;
	[System.NonSerialized]
	private bool	inventoryOpen = false;
	public float	tweenDuration = 2;
	public EaseType	easeType;
	[System.NonSerialized]
	public	float	tweenValue1 = 0;
	
	public override void	init(AudioAsset asset_) {
		base.init(asset_);
		if (GameConfig.DISABLE_SOUND)
			return ;
		asset.evt.getParameter("inventory", out this.inventoryInstance);
	}
	
	public override bool	update() {
		if (base.update() == false)
			return (false);
		if (Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.INVENTORY) == true && this.inventoryOpen == false) {
			this.inventoryOpen = true;

			TweenParms parms = new TweenParms();
			// HOTween finds the field by the string "tweenValue1", so renaming the field breaks
			// the fade.
			parms.Prop("tweenValue1", 1f);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);

			GameConfig.DebugLogSound("Sound param inventory = 1 pour " + this.asset.assetName);
		}
		if (Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.INVENTORY) == false &&this.inventoryOpen == true) {
			this.inventoryOpen = false;

			TweenParms parms = new TweenParms();
			parms.Prop("tweenValue1", 0f);
			parms.Ease(this.easeType);
			parms.OnUpdate(this.changeValue1);
			HOTween.To(this, tweenDuration, parms);

			GameConfig.DebugLogSound("Sound param inventory = 0 pour " + this.asset.assetName);
		}
		return (true);
	}

	private void	changeValue1() {
		if (this.inventoryInstance == null)
			return ;
		// Touch devices skip the write, so there the parameter keeps whatever value it last had.
		if (DeviceUtils.isTouch() == true)
			return ;
		this.inventoryInstance.setValue(this.tweenValue1);
	}
}
