/*
 * Pops up damage text over a unit: it grows in from one unit below, holds for a second, shrinks
 * back and hides itself. The caller's callback fires when the hold ends, before the shrink.
 */
using UnityEngine;
using Holoville.HOTween;

public class IsoUIUnitDamage : MonoBehaviour
{
	public enum TYPE {NONE, ARMOR, LIFE, MISC}
	
	public tk2dTextMesh info;	
	public tk2dTextMesh label;
	
	public tk2dTextMesh labelArmor;
	
	private Vector3 endPosInfo;
	private Vector3 startPosInfo;
	
	
	void Awake ()
	{
		endPosInfo = transform.localPosition;
		startPosInfo = transform.localPosition;
		startPosInfo.y -= 1;
		gameObject.SetActive(false);
	}
	
	public void displayInfoDamage (string strInfo, string strDamages, TYPE type, System.Action callback)
	{
		gameObject.SetActive(true);
		
		info.text = strInfo;
		info.Commit();
		
		// Both labels are hidden first, so only the one matching the type shows; MISC and NONE
		// show only the info line.
		label.gameObject.SetActive(false);
		labelArmor.gameObject.SetActive(false);
		
		if (type == TYPE.ARMOR) {
			labelArmor.gameObject.SetActive(true);
			labelArmor.text = strDamages;
			labelArmor.Commit();
		}
		
		if (type == TYPE.LIFE) {
			label.gameObject.SetActive(true);
			label.text = strDamages;
			label.Commit();
		}
		
		// Killing tweens on the transform cuts off a popup that is already running, so the new one
		// starts from scale zero.
		HOTween.Kill(transform);
		Sequence sequence = new Sequence(new SequenceParms());
		
		transform.localScale = Vector3.zero;
		transform.localPosition = startPosInfo;
		
		sequence.Append(HOTween.To(transform, 0.2f, new TweenParms().Prop("localScale", Vector3.one).Prop("localPosition", endPosInfo).Ease(EaseType.EaseOutExpo)));
		sequence.AppendInterval(1.0f);
		// This 0.05 second tween changes nothing visible; its completion is the hook that runs the
		// callback about 1.25 seconds in.
		sequence.Append(HOTween.To(transform, 0.05f, new TweenParms().Prop("localScale", Vector3.one).OnComplete(endDisplayInfoDamage, new object[]{callback})));
		sequence.Append(HOTween.To(transform, 0.2f, new TweenParms().Prop("localScale", Vector3.zero).Prop("localPosition", startPosInfo).Ease(EaseType.EaseInExpo)));
		sequence.AppendCallback(endShow);
		sequence.Play();
	}
	
	private void endDisplayInfoDamage (TweenEvent e) {
		
		if (e.parms != null) {
			System.Action callback = ((object[])e.parms)[0] as System.Action;
			if (callback != null)
				callback();
		}
		
	}
	
	private void endShow () {
		
		if (gameObject != null) {
			gameObject.SetActive(false);
		}
	}
}
