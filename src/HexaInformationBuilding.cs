/*
 * Drives a building marker whose title label appears only on hover. It builds its own hover
 * background and collider. A click runs callbackClic when one is set, otherwise it dispatches the
 * event through EventStore. The marker lifts 0.3 units from `position` like other markers, but
 * without any hero-proximity condition. Empty setSelected and setBlur overrides keep the base
 * class from moving or toggling the hover background.
 */
using UnityEngine;
using System;
using Holoville.HOTween;


public class HexaInformationBuilding : HexaInteraction {
	public tk2dSlicedSprite textBG;
	public tk2dTextMesh textLabel;
	public HexaEvent hEvent;
	public Action callbackClic;
	public bool fieldsetEnable = true;

	public override void init(){
		// base.init is not called. The background sits under this marker at building UI depth, and
		// the collider sits under this object's parent.
		background = Instantiate(WorldMapUI.GetInstance().prefabUIBackground) as GameObject;
		background.transform.parent = transform;
		background.transform.localPosition = new Vector3(0,0,0);
		background.transform.position = new Vector3(background.transform.position.x,background.transform.position.y,HexaConfig.zIndexBatimentUI);
		background.SetActive(false);

		GameObject obj = Instantiate(TileStore.GetInstance().hcollider) as GameObject;
		obj.transform.parent = transform.parent;
		obj.transform.localPosition = Vector3.zero;
		hCollider = obj.GetComponent<HexaCollider>();
		hCollider.interaction = this;

		hideQuest ();
		hide ();
	}

	public override void onColliderClick()
	{
		// Cancels any lift tween and snaps back to rest before the click is handled.
		HOTween.Kill (base.transform);
		base.transform.localPosition = position;
		setBlur ();
		onColliderMouseOut();
		// When callbackClic is set, it replaces the event dispatch entirely.
		if (callbackClic != null) {
			callbackClic.Invoke();
		} else {
			EventStore.GetInstance().dispatch(hEvent);
		}
	}

	public override void onColliderMouseOver()
	{
		base.onColliderMouseOver ();
		showFieldset ();
	}
	
	public override void onColliderMouseOut()
	{
		base.onColliderMouseOut();
		hideFieldset ();
	}


	public void setEvent(HexaEvent evt){
		if (evt == null)
			return;
		hEvent = evt;
		textLabel.text = hEvent.getTitle();

		// The width is 10 units per character, with a minimum of 140: a 30-character title gives
		// 300.
		float width = textLabel.text.Length * 10;
		if (width < 140)
			width = 140;
		textBG.dimensions = new Vector2 (width, textBG.dimensions.y);

		// The label position is set outright rather than added, so repeated calls do not
		// accumulate; its z uses the collider depth.
		textBG.transform.localPosition = new Vector3(hEvent.offsetXLabel ,
			hEvent.offsetYLabel, 
			HexaConfig.zIndexBatimentCollider);
	}

	public override void teleport (Vector3 dest)
	{
		// Converts the tile coordinate itself instead of calling base.teleport, so hSprite is not
		// looked up again here.
		Vector3 pos = HexaTransform.tileToViewPort(dest);
		base.transform.position = pos;
		updateTileCoord(dest);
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
		// With fieldsetEnable false, show and hide both leave the label in its current state.
		if (!fieldsetEnable)
			return;
		textLabel.gameObject.SetActive (true);
		textBG.gameObject.SetActive (true);
	}
	
	public void hideFieldset(){
		if (!fieldsetEnable)
			return;
		textBG.gameObject.SetActive (false);
		textLabel.gameObject.SetActive (false);
	}

	public override bool rollover(){
		// Rollover requires the hero to stand on one of the event's dispatch tiles.
		if (hEvent != null && hEvent.dispatchTiles.Contains (WorldMap.GetInstance ().hero.tileCoord)==false){ 
			return false;
		}
		if (base.rollover () || (hSprite && hSprite.rollover())) {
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
		if (base.rollout() || (hSprite && hSprite.rollout())) {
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

	/// <summary>
	/// These empty overrides turn the base background handling into no-ops, including the setBlur
	/// call in onColliderClick.
	/// </summary>
	override protected void setSelected(){ return;} 

	override protected void setBlur(){ return; } 

	override public void updateZSorting(){
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);      
		// The marker sits at z 0, while the label and collider use collider depth; the collider
		// follows the marker's x and y.
		textBG.transform.position = new Vector3(textBG.transform.position.x, textBG.transform.position.y,HexaConfig.zIndexBatimentCollider);
		hCollider.transform.position = new Vector3(transform.position.x, transform.position.y, HexaConfig.zIndexBatimentCollider);
	}

}
