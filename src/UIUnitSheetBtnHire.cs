/*
 * Hire button for the unit sheet. A click plays the select sound and calls the sheet hook only
 * while the button is enabled. startBump pulses the button's scale in an endless yoyo loop until
 * stopBump or disabling the object resets it.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class UIUnitSheetBtnHire : UIUnitSheetBtn
{
	Sequence seqActivate;

	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select",gameObject);
	}
	public override void OnClicked ()
	{
		if(!isEnabled)
			return;
		clickSound();
		sheet.clickBtn();
	}

	public void startBump(float scale)
	{
		// Kills the previous pulse so two sequences never drive the scale at once, then restarts
		// from scale one.
		if(seqActivate!=null)
			seqActivate.Kill();
		
		transform.localScale = Vector3.one;
		
		
		SequenceParms paramsSequence = new SequenceParms();
		paramsSequence.Loops(-1,LoopType.Yoyo);
		seqActivate = new global::Holoville.HOTween.Sequence(paramsSequence);
		
		TweenParms paramsProps = new TweenParms();
		paramsProps.Prop("localScale",Vector3.one*scale);
		paramsProps.Ease(EaseType.EaseOutSine);
		seqActivate.Append(HOTween.To(transform,  0.2f,paramsProps));
		seqActivate.Play();
	}

	public void stopBump()
	{
		if(seqActivate!=null)
			seqActivate.Kill();
		
		transform.localScale = Vector3.one;
	}


	public void OnDisable()
	{
		stopBump();
	}
}
