/*
 * On hover, this Button tints its sprite white and plays a quick scale bump, up to 1.05 over 0.05
 * s and back to unit scale over 0.15 s; on hover-out it tints the sprite grey.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ButtonBump:Button{
	private bool canBump_ = true;

	protected virtual bool canBump()
	{
		return canBump_;
	}
	
	protected override void OnHover(bool isOver)
	{
		base.OnHover(isOver);
		if(isOver)
		{
			if(!canBump()) return;
			target.color = new Color(1,1,1);
			
			SequenceParms p = new SequenceParms();
			Sequence seq = new Sequence(p);	
			
			TweenParms prms = new TweenParms();
			prms.Prop("localScale",Vector3.one * 1.05f);
			prms.Ease(EaseType.EaseInSine);
			seq.Append(HOTween.To(transform, 0.05f, prms));
			
			prms = new TweenParms();
			prms.Prop("localScale",Vector3.one);
			prms.Ease(EaseType.EaseOutSine);
			prms.OnComplete(()=>{canBump_ = true;});
			seq.Append(HOTween.To(transform, 0.15f, prms));	
			seq.Play();
		}
		else
		{
			target.color = new Color(0.8f,0.8f,0.8f);
		}
	}

	protected override void  OnPress (bool isDown)
	{
		// Pressing suppresses the bump until OnClicked, or the completion of a bump already
		// running, sets the flag back to true.
		canBump_ = false;
		base.OnPress(isDown);
	}
	
	public override void OnClicked ()
	{
		canBump_ = true;
		base.OnClicked();
	}
		
}
