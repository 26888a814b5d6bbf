/*
 * Controls the player on the world map on top of the base walking logic. Each step charges in-game
 * minutes, reveals the field of view around the destination and reports the hero's tile to
 * HeroStore as the step starts. After each step the base class calls canMove, whose checks for
 * rushing NPCs, tile events, items, the stop flag and road shape decide whether walking goes on. A
 * scale tween shows the bulle sprite and then runs a stored callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class Hero : HexaCharacter {

	public tk2dSprite bulle;

	private System.Action  callback;

	public override void Awake() {
		base.Awake();

		moveSpeed =WorldConfig.heroSpeedByTile;
	}

	public override void Start () {
		base.Start();
		bulleHiden();
	}

		/****************************************************************/
		public void setState(WorldMapState.State state) {

		switch (state) {
		case WorldMapState.State.InitGame :

			// Re-teleports onto the current tile with init set, which adds a depth sort and skips
			// the canMove check.
			teleport(tileCoord,true);

			break;
		default:
			break;
		}
	}

	/****************************************************************/

	public override void teleport(Vector3 dest) {
		teleport(dest,false);
	}

	public void teleport(Vector3 dest, bool init) {
		 
		base.teleport(dest);

		/*** attention l'heros met a jour ta terre fov seulement ************/
		HexaSprite tmp = TileStore.GetInstance().getHexaSpriteByCoords(tileCoord);
		if (tmp != null) {
			HexaTileset tileset= TilesetStore.GetInstance().getHexaTileset(tileCoord,true);
			tmp.displayNeighboorsFromTile(tileset.getFieldOfViewMin(tileCoord), tileset.getFieldOfViewMax(tileCoord), false);
		}
		if (init) {
			updateZSorting();
		}
		HeroStore.GetInstance().changePosition(tileCoord);

		// canMove is not a pure query: calling it here runs the NPC, event and item checks for the
		// tile landed on.
		if (!init && !canMove()) {
			shouldStop=false;
		}
	}

	public override bool move( HexaTool.neighboorPos dir) {
		// Example: if timeWalk were 10 and the multiplier 0.75, 7.5 minutes would be added;
		// Mathf.RoundToInt rounds halves to even, giving 8.
		float modifTime=1.0f;

		Item boot = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_BOOTS);
		if (boot != null && boot.id != ItemLibrary.ITEM.EMPTY) {
			modifTime = WorldConfig.bootsTimeMultiplier;
		}

		if(WorldTime.GetInstance().currentDayState==WorldTime.DayState.EVENING || WorldTime.GetInstance().currentDayState == WorldTime.DayState.NIGHT ){
			WorldTime.GetInstance().addMinutes(Mathf.RoundToInt(WorldConfig.timeWalkNight*modifTime));
		}else{
			WorldTime.GetInstance().addMinutes(Mathf.RoundToInt(WorldConfig.timeWalk*modifTime));
		}
		// tileCoord still holds the tile being left at this point, so it is that tile's events
		// that get blurred.
		List<HexaEvent> events = EventStore.GetInstance().getEvents(tileCoord);
		if (events!=null) {
			EventStore.GetInstance().blur(events);
		}

		base.move(dir);
		return true;
	}

	public override bool move(Vector3 dest, float duration) {
		HexaSprite tmp = TileStore.GetInstance().getHexaSpriteByCoords(dest);
		if (tmp != null) {
			HexaTileset tileset= TilesetStore.GetInstance().getHexaTileset(dest,true);
			tmp.displayNeighboorsFromTile(tileset.getFieldOfViewMin(dest), tileset.getFieldOfViewMax(dest),true);
		}

		return base.move(dest,duration);
	}

	protected override void moveStep(Vector3 dest,float duration) {

		base.moveStep(dest,duration);
		// base.moveStep has already set tileCoord to the destination, so the store gets the new
		// tile at the start of the tween.
		HeroStore.GetInstance().changePosition(tileCoord);
		
	}

	protected override bool canMove() {

		// NPC rushes are checked first, across every visible tile; the first NPC whose rush()
		// succeeds halts the walk.
		foreach (HexaFOVNode node in TileStore.GetInstance().fov.visibles) {

			EventNPC npc = EventStore.GetInstance().getNPC(node.position);

			if(npc!=null && npc.canRush){
				if (npc.rush()) {
					return false;
				}
			}

		}

		if (checkEvent()) { 
			
			return false;
		}

		if (EventStore.GetInstance().getItemsAt(tileCoord).Count > 0) {
			WorldMapState.GetInstance().changeInterfaceIngame=false;
			WorldMapState.GetInstance().changeState(WorldMapState.GetInstance().getPlayerState());
			
			return false;
		}
		if (shouldStop) {
			shouldStop=false;
			WorldMapState.GetInstance().changeInterfaceIngame=false;
			WorldMapState.GetInstance().changeState(WorldMapState.GetInstance().getPlayerState());
			
			return false;
		}

		HexaTile currentTile=TileStore.GetInstance().getHexaTileByCoords(tileCoord);
		// Only a tile with exactly two road neighbours, or with none, lets the walk run on; a dead
		// end (1) or a fork (3 or more) hands control back to the player.
		if (currentTile.roadNeighboors.Count > 2 || currentTile.roadNeighboors.Count == 1) {
			WorldMapState.GetInstance().changeInterfaceIngame=false;
			WorldMapState.GetInstance().changeState(WorldMapState.GetInstance().getPlayerState());

			return false;
		}
		return true;
	}

	public bool checkEvent() {
		return checkEvent(0f);
	}

	public bool checkEvent(float delay) {

		List<HexaEvent> events = EventStore.GetInstance().getEvents(tileCoord);

		if (events!=null) {
			EventStore.GetInstance().focus(events);
			if(EventStore.GetInstance().canAutoDispatchEvents(events)){
				return true;
			}
			WorldMapState.GetInstance().changeInterfaceIngame=false;
			WorldMapState.GetInstance().changeState(WorldMapState.GetInstance().getPlayerState(),delay);
				

			return true;
		}



		return false;
	}

	public void bulleShow(System.Action callback_)
	{
		callback = callback_;
		bulle.gameObject.SetActive(true);

		bulle.scale = Vector3.zero;
		TweenParms parms = new TweenParms();
		parms.Prop("scale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		parms.OnComplete(bulleHide);
		
		// Grows over 0.2 s, then bulleHide waits 0.5 s and shrinks over 0.1 s, so the callback
		// fires about 0.8 s after this call.
		HOTween.To(bulle, 0.2f, parms);
	}
	
	public void bulleHide()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("scale", Vector3.zero);
		parms.Ease(EaseType.EaseInSine);
		parms.Delay(0.5f);
		parms.OnComplete(bulleHiden);
		
		HOTween.To(bulle, 0.1f, parms);
	}

	public void bulleHiden() {
		bulle.gameObject.SetActive(false);
		
		if(callback != null) {
			callback();
		}
	}

}
