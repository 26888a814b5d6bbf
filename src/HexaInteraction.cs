/*
 * Serves as the base for interactive hex-map objects. init creates a hover background under
 * WorldContainer and a HexaCollider under WorldMap, and the collider forwards mouse events back
 * through its interaction field. The virtual onCollider handlers route to rollover, rollout and
 * press. teleport assigns hSprite, so hover has no effect until an object is teleported. show and
 * hide use hCollider, so init must run first. Quest and mercenary icons pulse while shown, and
 * difficulty badges can be toggled.
 */
using UnityEngine;
using Holoville.HOTween;

public class HexaInteraction  : HexaNode {
	public HexaSprite hSprite;
	public Vector3 position;
	public HexaCollider hCollider;
	public GameObject background;
	public bool isClicked;
	public tk2dSprite quest;
	public tk2dSprite mercenary;
	public GameObject difficultyEasy;
	public GameObject difficultyHard;
	public bool isOver;
	public virtual void init(){

		background = Instantiate(WorldMapUI.GetInstance().prefabUIBackground, Vector3.zero, Quaternion.identity) as GameObject;
		background.transform.parent = WorldContainer.GetInstance().transform;
		GameObject obj = Instantiate(TileStore.GetInstance().hcollider, Vector3.zero, Quaternion.identity) as GameObject;
		obj.transform.parent = WorldMap.GetInstance().transform;
		obj.transform.localPosition = Vector3.zero;
		hCollider = obj.GetComponent<HexaCollider>();
		hCollider.interaction = this;

		hideQuest ();
		hideMercenary ();
		hideDifficulty ();
		hide ();
	}

	public override void teleport (Vector3 dest)
	{
		base.teleport (dest);
		// hSprite may be null when no sprite exists at dest; rollover and rollout then return
		// false.
		hSprite = TileStore.GetInstance().getHexaSpriteByCoords(dest);
		hCollider.teleport (dest);
	}
	

	public virtual void show(){
		hCollider.gameObject.collider.enabled = true;
		gameObject.SetActive (true);
	}

	public virtual void hide(){
		hCollider.gameObject.collider.enabled = false;
		gameObject.SetActive (false);
		// Hiding also rolls the tile out, so a hidden object does not leave its tile highlighted.
		rollout ();
	}



	public virtual void onColliderMouseDown()
	{
		press(true);

	}
	
	public virtual void onColliderMouseUp()
	{
		press(false);

	}

	public virtual void onColliderClick()
	{

	}

	public virtual void onColliderMouseOver()
	{
		rollover ();
	}

	public virtual void onColliderMouseOut()
	{
		rollout();
	}

	virtual protected void press(bool isDown)
	{
		
	}

	public virtual bool rollover(){
		// Succeeds only when the tile's own rollover returns true; the hover background, sound and
		// isOver change only in that case.
		if((hSprite) && hSprite.rollover()) {
			// For sprites two tiles wide, the right and top-right neighbour tiles are rolled over
			// too.
			if(hSprite.size.x == 2){
				HexaSprite tileRight = TileStore.GetInstance().getHexaSpriteByCoords(HexaTool.getNeighboorPos(HexaTool.neighboorPos.Right, hSprite.GetPositionTile() ));
				if(tileRight != null){
					tileRight.rollover();
				}
				
				HexaSprite tileTopRight = TileStore.GetInstance().getHexaSpriteByCoords(HexaTool.getNeighboorPos(HexaTool.neighboorPos.TopRight, hSprite.GetPositionTile() ));
				if(tileTopRight != null){
					tileTopRight.rollover();
				}

				HexaSprite tileBottomRight = TileStore.GetInstance().getHexaSpriteByCoords(HexaTool.getNeighboorPos(HexaTool.neighboorPos.BottomRight, hSprite.GetPositionTile() ));
				if(tileBottomRight != null){
				}
			}
			setSelected();
			// Plays the building hover sound when EventStore has an event at this tile, otherwise
			// the forest sound.
			if(EventStore.GetInstance().hasEvent(tileCoord))
				AudioManager.Instance.playStandalone("sfx_ui_world_hover_building", gameObject);
			else
				AudioManager.Instance.playStandalone("sfx_hover_forest_tile_up", gameObject);
			isOver = true;
			return true;

		}else{ 
			return false;
		}

	}

	virtual protected void setSelected(){

		if (hSprite == null) {
			return;
		} 
		// The background is reparented onto the hovered tile and centered there; setBlur only
		// deactivates it.
		background.transform.parent = hSprite.transform;
		background.transform.localPosition = Vector3.zero;
		background.SetActive(true);
	}

	public virtual bool rollout(){
		if(hSprite && hSprite.rollout()){

			// Mirrors rollover: for two-wide sprites, the right and top-right neighbours are
			// rolled out as well.
			if(hSprite.size.x == 2){
				HexaSprite tileRight = TileStore.GetInstance().getHexaSpriteByCoords(HexaTool.getNeighboorPos(HexaTool.neighboorPos.Right ,hSprite.GetPositionTile()));
				if(tileRight != null){
					tileRight.rollout();		
				}
				
				HexaSprite tileTopRight = TileStore.GetInstance().getHexaSpriteByCoords(HexaTool.getNeighboorPos(HexaTool.neighboorPos.TopRight,hSprite.GetPositionTile()));
				if(tileTopRight != null){
					tileTopRight.rollout();		
				}
				
				HexaSprite tileBottomRight = TileStore.GetInstance().getHexaSpriteByCoords(HexaTool.getNeighboorPos(HexaTool.neighboorPos.BottomRight,hSprite.GetPositionTile()));
				if(tileBottomRight != null){
					
				}
			}
			setBlur();
			AudioManager.Instance.playStandalone("sfx_hover_forest_tile_down", gameObject);
			isOver = false;
			return true;
		}else{
			return false;
		}
	}

	virtual protected void setBlur(){
		background.SetActive (false);
	}

	public virtual void showQuest(){
		if (quest == null)
			return;
		quest.gameObject.SetActive (true);
		// Killing the old tween and resetting scale before starting a new infinite yoyo stops
		// repeated calls from stacking; the scale then swings between 1 and 1.2 every 0.3 s.
		tk2dSprite sprite = quest.GetComponent<tk2dSprite>();
		HOTween.Kill(sprite);
		sprite.scale = Vector3.one;
		TweenParms parms = new TweenParms();
		parms.Loops(-1, LoopType.Yoyo);
		parms.Prop("scale", Vector3.one * 1.2f);
		parms.Ease(EaseType.EaseOutSine);
		HOTween.To (sprite, 0.3f, parms);
	}

	public virtual void hideQuest(){
		// A null quest makes this a no-op, which lets init call it on objects without a quest
		// icon.
		if (quest == null)
			return;
		tk2dSprite sprite = quest.GetComponent<tk2dSprite>();
		HOTween.Kill(sprite);
		sprite.scale = Vector3.one;
		quest.gameObject.SetActive (false);
	}

	public virtual void showMercenary(){
		if (mercenary == null)
			return;
		mercenary.gameObject.SetActive (true);
		tk2dSprite sprite = mercenary.GetComponent<tk2dSprite>();
		HOTween.Kill(sprite);
		sprite.scale = Vector3.one;
		TweenParms parms = new TweenParms();
		parms.Loops(-1, LoopType.Yoyo);
		parms.Prop("scale", Vector3.one * 1.2f);
		parms.Ease(EaseType.EaseOutSine);
		HOTween.To (sprite, 0.3f, parms);
	}
	
	public virtual void hideMercenary(){
		if (mercenary == null)
			return;
		tk2dSprite sprite = mercenary.GetComponent<tk2dSprite>();
		HOTween.Kill(sprite);
		sprite.scale = Vector3.one;
		mercenary.gameObject.SetActive (false);
	}

	public virtual void showDifficulty(HexaEvent.DIFFICULTY difficulty){
		// Both badges must be assigned, or nothing happens. This method only activates a badge, so
		// going from EASY to HARD without hideDifficulty leaves both active.
		if (difficultyEasy == null || difficultyHard == null)
			return;
		if(difficulty == HexaEvent.DIFFICULTY.EASY) {
			difficultyEasy.SetActive (true);
		}
		if(difficulty == HexaEvent.DIFFICULTY.HARD) {
			difficultyHard.SetActive(true);
		}
	}
	
	public virtual void hideDifficulty(){
		if (difficultyEasy == null || difficultyHard == null)
			return;
		difficultyEasy.SetActive (false);
		difficultyHard.SetActive(false);
	}
}
