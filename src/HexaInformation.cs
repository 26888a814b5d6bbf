/*
 * Drives an event marker on the hex map. It shows the event's title on a background sized to the
 * text, and it reacts to hover and click only when the hero is near and the event is not
 * read-only. The marker lifts 0.3 units with a tween on rollover and drops back on rollout. Both
 * tweens start from `position`, the resting local position recorded in teleport, so repeated
 * hovers never drift. showExclamation pops an icon and passes the caller's callback through the
 * tween's completion to hideExclamation.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class HexaInformation  : HexaInteraction {
	public tk2dSlicedSprite textBG;
	public tk2dTextMesh textLabel;
	public bool readOnly;
	public bool isNearHero;
	public HexaEvent hEvent;
	public tk2dSprite exclamation;

	public override void init(){
		base.init ();
		if (exclamation != null)
			exclamation.gameObject.SetActive (false);
		hide ();
	}

	public override void onColliderClick()
	{
		// Clicks are ignored while the map scrolls, while the tile is out of view, after a click,
		// away from the hero, for read-only events, and outside PlayerFocus.
		if(hSprite.isScroll || hSprite.isOutOfView) return;
		if(isClicked)return;
		if(!isNearHero)return;
        if (hEvent.readOnly) return;
		if (WorldMapState.GetInstance().currentState != WorldMapState.State.PlayerFocus) return;
		// Rolling out first keeps the marker from staying raised while WorldMapUI handles the
		// event.
		onColliderMouseOut();
		WorldMapUI.GetInstance().clickOnEvent(this);
	}



	public override void onColliderMouseOver()
	{
		if(hSprite.isScroll || hSprite.isOutOfView) return;
		// The tile foreground is hidden even for read-only events, which then skip the lift.
		hSprite.hideInForeground ();
		if (hEvent.readOnly)
		{
			return;
		}
		base.onColliderMouseOver ();
	}
	
	public override void onColliderMouseOut()
	{
		if(hSprite.isScroll || hSprite.isOutOfView) return;
		// When the hero is near, the foreground stays hidden after the pointer leaves.
		if(!isNearHero)
			hSprite.showInForeground();
		base.onColliderMouseOut();
	}

	public void setEvent(HexaEvent evt){
		if (evt == null)
						return;
		hEvent = evt;
		textLabel.text = hEvent.getTitle();
		refreshBGDimensions ();
		// The offset is added to the label's current position, so each call shifts it again.
		textBG.transform.position += new Vector3 (hEvent.offsetXLabel,hEvent.offsetYLabel, 0);
	}

	public void refreshBGDimensions(){
		// The width is 10 units per character, with a minimum of 140: a 5-character title gives
		// 50, which becomes 140, and 20 characters give 200.
		float width = textLabel.text.Length * 10;
		if (width < 140)
			width = 140;
		textBG.dimensions = new Vector2 (width, textBG.dimensions.y);
	}


	public override void teleport (Vector3 dest)
	{
		base.teleport (dest);
		// Records the rest position after the base move; rollover and rollout tween relative to
		// it.
		position = base.transform.localPosition;
		updateZSorting();
	}


	public override void show ()
	{
		base.show ();
		showFieldset ();
	}
	
	public override void hide ()
	{
		base.hide ();
		hideFieldset ();
	}

	public void showFieldset(){
		// The label's activation follows the background's state.
		if (textBG.gameObject.activeSelf) return;
				
		textLabel.gameObject.SetActive (true);
		textBG.gameObject.SetActive (true);
	}
	
	public void hideFieldset(){
		textBG.gameObject.SetActive (false);
		textLabel.gameObject.SetActive (false);
	}

	public override bool rollover(){
		// When an event is set, the marker cannot roll over unless the hero stands on one of its
		// dispatch tiles.
		if (hEvent != null && hEvent.dispatchTiles.Contains (WorldMap.GetInstance ().hero.tileCoord)==false){ 
			return false;
		}
		// `&&` binds tighter than `||`, so this reads as (base.rollover() && isNearHero) ||
		// hSprite.rollover().
		if (base.rollover () && isNearHero || (hSprite && hSprite.rollover())) {
			// Snapping to rest and killing the running tween stops a half-finished rollout from
			// stacking offsets.
			base.transform.localPosition = position;
			HOTween.Kill(base.transform);
			TweenParms parms = new TweenParms();
			parms.Prop("localPosition", base.transform.localPosition + new Vector3(0, 0.3f, 0));
			parms.Ease(EaseType.EaseOutExpo);
			float time = 0.25f;
			HOTween.To (base.transform, time, parms);
			return true;
		}else{ 
			return false;
		}
	}
	
	public override bool rollout(){

		
		if (base.rollout () && isNearHero || (hSprite && hSprite.rollout ())) {
			// Starts from rest plus 0.3 and tweens down 0.3, so it ends exactly at `position`.
			base.transform.localPosition = position + new Vector3(0,0.3f,0);
			HOTween.Kill(base.transform);
			TweenParms parms = new TweenParms();
			parms.Prop("localPosition", base.transform.localPosition + new Vector3(0, -0.3f, 0));
			parms.Ease(EaseType.EaseOutExpo);
			float time = 0.25f;
			HOTween.To (base.transform, time, parms);
			return true;
		}else{
			return false;
		}
	}

	public void showExclamation(float time, System.Action callBack){
		exclamation.gameObject.SetActive (true);
		// Over `time`, the icon grows from zero to 0.8 scale while rising 2 units.
		exclamation.transform.localScale = Vector3.zero;
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", exclamation.transform.localPosition + new Vector3(0, 2f, 0));
		parms.Prop ("localScale", Vector3.one * 0.8f);
		parms.Ease(EaseType.EaseOutBack);
        // The callback travels as the completion parameter and is read back as e.parms[0].
        parms.OnComplete(hideExclamation, callBack);
		HOTween.To (exclamation.transform, time, parms);
	}

	public void hideExclamation(TweenEvent e){
		// Subtracts the 2 units the tween added, so the next show starts from the same height.
		exclamation.transform.localPosition = new Vector3 (exclamation.transform.localPosition.x, exclamation.transform.localPosition.y - 2, exclamation.transform.localPosition.z);
		exclamation.gameObject.SetActive (false);
        if (e.parms != null)
        {
            System.Action callBack = e.parms[0] as System.Action;
            if (callBack != null)
            {
                callBack();
            }
        }
        
	}
	
	public override void updateZSorting(){
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
}
