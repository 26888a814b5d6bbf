/*
 * Keeps every event placed on the map and every item lying on the ground, and writes both lists to
 * two binary files in the quest folder and reads them back. createEvents and newDay turn quest
 * steps into events. paintEvent places each event on its step's tileset and appends new ones to
 * events. loadEvents repaints restored events without creating them again. prepareEvent then
 * attaches UI and sets movement targets before each event's own load runs. Most position lookups
 * skip inactive events and return the first match in list order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Bank of data events HexaEvent.
/// </summary>
public class EventStore : MonoBehaviour
{
	/// <summary>
	/// Events placed on the map. paintEvent appends new ones and save/load persist the list, so
	/// list order decides which event a position lookup finds first.
	/// </summary>
	public List<HexaEvent> events = new List<HexaEvent>();
	/// <summary>
	/// Dropped items, each holding its tile in groundPosition. Several items may share one tile.
	/// </summary>
	public List<Item> groundItems = new List<Item>();
	/// <summary>
	/// Set by canAutoDispatchEvents and read when the delayed autodispatch call fires.
	/// </summary>
	[DoNotSerialize]
	public HexaEvent hEventToDispatch;

	public EventStore ()
	{
		
	}

	/// <summary>
	/// Searches for the object tagged "EventStore" on each call and caches nothing, so the scene
	/// must contain that tagged object.
	/// </summary>
	public static EventStore GetInstance ()
	{
		return (EventStore)GameObject.FindGameObjectWithTag ("EventStore").GetComponent<EventStore> ();
	}

	/// <summary>
	/// Overwrites events.txt and groundItems.txt under the quest path with BinaryFormatter output,
	/// so every object reachable from both lists must be serializable.
	/// </summary>
	public void save ()
	{
		var bf = new BinaryFormatter ();
		using (var fileEvents = File.Create(Singleton<GameSave>.Instance.getPathQuest() + "/events.txt")) {
			bf.Serialize (fileEvents, events);
			fileEvents.Close();
		}
		bf = new BinaryFormatter ();
		using(var fileGroundItems = File.Create(Singleton<GameSave>.Instance.getPathQuest() + "/groundItems.txt")) {
			bf.Serialize (fileGroundItems, groundItems);
			fileGroundItems.Close();
		}
		Debug.Log ("Save EventStore");
	}

	/// <summary>
	/// Replaces both lists from the files save writes. FileMode.Open throws if a file is missing,
	/// and groundItems is only read after events succeeds.
	/// </summary>
	public void load ()
	{
		var bf = new BinaryFormatter ();
		using (var fileEvents = File.Open (Singleton<GameSave>.Instance.getPathQuest() + "/events.txt", FileMode.Open)) {
			events =  (List<HexaEvent>) bf.Deserialize (fileEvents);
			fileEvents.Close();
		}
		bf = new BinaryFormatter ();
		using (var fileGroundItems = File.Open (Singleton<GameSave>.Instance.getPathQuest() + "/groundItems.txt", FileMode.Open)) {
			groundItems = (List<Item>) bf.Deserialize (fileGroundItems);
			fileGroundItems.Close();
		}
		Debug.Log ("Load EventStore");
	}

	/// <summary>
	/// Called by name through Invoke in canAutoDispatchEvents, so renaming it breaks that delayed
	/// call without a compile error.
	/// </summary>
	private void autodispatch ()
	{
		dispatch (hEventToDispatch);
	}

	/*
	 * Return items at position
	 */
	public List<Item> getItemsAt (Vector3 position)
	{
		List<Item> items = new List<Item> ();
		foreach (Item item in groundItems) {
			if (item.groundPosition == position) {
				// Items with id 0 are left out of the result even though they stay in groundItems.
				if ((int)item.id == 0)
					continue;
				items.Add (item);
			}
		}
		return items;
	}

	/*
	 * Add Item to current position hero
	 */
	public int groundAddItem (Item item)
	{
		// The item goes on the hero's current tile and the tile sprite shows a ground icon. The
		// returned index comes from IndexOf, so it is the first occurrence of the item in the
		// list.
		HexaSprite hexaSprite = TileStore.GetInstance ().getHexaSpriteByCoords (HeroStore.GetInstance ().tileCoord);
		Vector3 position = HeroStore.GetInstance ().tileCoord;
		item.groundPosition = position;
		groundItems.Add (item);
		hexaSprite.addGroundIcon ();
		return groundItems.IndexOf (item);
	}

	/*
	 * Remove Item by item object
	 */
	public void groundRemoveItem (Item item)
	{
		groundItems.Remove (item);
		// Checked after the removal, so the icon only goes once no item with a nonzero id remains
		// on that tile. A null sprite from the read-only lookup is skipped.
		if (getItemsAt (item.groundPosition).Count == 0) {
			HexaSprite hexaSprite = TileStore.GetInstance ().getHexaSpriteByCoordsReadOnly (item.groundPosition);
			if (hexaSprite != null)
				hexaSprite.removeGroundIcon ();
		}
	}

	/*
	 * Remove Item by position
	 */
	public void groundRemoveItem (Vector3 position)
	{
	}

	public void groundRemoveItems ()
	{
		
	}

	/// <summary>
	/// Spawns the enemy backlog for days already passed, then paints every step. Example: spawn
	/// start day 3, current day 5, 2 per day gives 4. With 9 enemies already present and a floor
	/// maximum of 10, the backlog is cut to 1.
	/// </summary>
	public void createEvents ()
	{
		Quest quest = WorldFloorStore.GetInstance ().currentQuest;
		if (WorldConfig.needSpawn (WorldFloorStore.GetInstance ().floorCurrent)) {
			int startDayFloor = WorldConfig.getFloorStartSpawn (WorldFloorStore.GetInstance ().floorCurrent);
			int nbSpawnDay = 0;
			int daysElapsed = WorldTime.GetInstance ().nbDays - startDayFloor;
			if (daysElapsed > 0) {
				nbSpawnDay = daysElapsed * WorldConfig.nbSpawnEnemyPerDay;
			}
			int nbEnemyCurrent = quest.getNbEnemis ();
			// If the quest already holds more enemies than the maximum, the result is negative and
			// no enemy is added.
			if (quest.getNbEnemis () + nbSpawnDay > WorldConfig.getNbMaxEnemyInFloor (WorldFloorStore.GetInstance ().floorCurrent)) {
				nbSpawnDay = WorldConfig.getNbMaxEnemyInFloor (WorldFloorStore.GetInstance ().floorCurrent) - nbEnemyCurrent;
			}
			if (startDayFloor > WorldTime.GetInstance ().nbDays) {
				nbSpawnDay = 0;
			}
			if (nbSpawnDay > 0) {
				for (int i = 0; i < nbSpawnDay; i++) {
					QuestPatternStep step = quest.getAvailableEnemyStepInit ();
					if (step != null) {
						string nameNPC = WorldFloorStore.GetInstance ().currentQuest.enemiesAvailableOnMap [RandomConfig.Range (0, WorldFloorStore.GetInstance ().currentQuest.enemiesAvailableOnMap.Count)];
						// The name from enemiesAvailableOnMap must resolve through Type.GetType to
						// a type with a parameterless constructor that derives from EventEnemy, or
						// the creation or the cast throws.
						EventEnemy eventEnemy = (EventEnemy)System.Activator.CreateInstance (System.Type.GetType (nameNPC));
						step.hEventEnemy.Add (eventEnemy);
						Debug.LogWarning ("Add enemy (startSpawnDay)");
					}
				}
			}
		}

		// Every step is painted, including steps that received no new enemy.
		foreach (QuestPatternStep step in quest.steps) {
			createEvent (step);
		}
	}

	public void createEvent (QuestPatternStep step)
	{
		// Steps with display false place nothing. Enemies are painted before the step's other
		// events, so they take free neighbour tiles first.
		if (step.display == false)
			return;
		HexaTileset hexaTileset = TilesetStore.GetInstance ().getHexaTilesetByQuestStep (step);
		foreach (HexaEvent hEvent in step.hEventEnemy) {
			paintEvent (hexaTileset, hEvent);
		}
		foreach (HexaEvent hEvent in step.hEvents) {
			paintEvent (hexaTileset, hEvent);
		}
	}

	/// <summary>
	/// Restored events are painted with load true, so they are neither created again nor added to
	/// events a second time.
	/// </summary>
	public void loadEvents ()
	{
		events.Distinct ();
		groundItems.Distinct ();
		foreach (HexaEvent hEvent in events) {
			paintEvent (TilesetStore.GetInstance ().getHexaTileset (hEvent.position, true), hEvent, true);
		}
	}

	private void paintEvent (HexaTileset tileset, HexaEvent hEvent)
	{
		paintEvent (tileset, hEvent, false);
	}

	/// <summary>
	/// Places an event according to its kind. A building goes to the centre of the last building
	/// the tileset recorded, and a hidden event to the tileset start. An NPC goes to the start when
	/// it spawns on a road, and otherwise to a random free neighbour. An event skipped here returns
	/// before create and never enters events.
	/// </summary>
	private void paintEvent (HexaTileset tileset, HexaEvent hEvent, bool load)
	{
		if (hEvent == null)
			return;

		if (hEvent is EventBuilding) {
			tileset.placeBuilding ((EventBuilding)hEvent);
			// placeBuilding is expected to add the building's centre to tileset.buildings, and an
			// empty list means nothing was placed.
			if (tileset.buildings.Count == 0) {
				Debug.LogWarning ("Quest : A building was skipped.");
				return;
			}
			Vector3 buildingCentre = tileset.buildings [tileset.buildings.Count - 1];
			HexaTile tile = TileStore.GetInstance ().getHexaTileByCoords (buildingCentre);
			hEvent.position = tile.position;
		} else if (hEvent is EventHidden) {
			hEvent.position = tileset.startPos;
			tileset.placeHidden ((EventHidden)hEvent);
		} else if (hEvent is EventNPC) {
			// On load, an NPC off the road keeps its saved position, and only its tile is reset to
			// ground with its map cell set to 0.
			if (load && !((EventNPC)hEvent).spawnOnRoad) {
				HexaTile tile = hEvent.getTile ();
				TileStore.GetInstance ().updateTile (tile, tile.tileset, TileLibrary.TILESTATE.GROUND);
				TileStore.GetInstance ().map [(int)tile.position.x, (int)tile.position.y] = 0;
			} else {
				if ((((EventNPC)hEvent).spawnOnRoad)) {
					hEvent.position = tileset.startPos;
				} else {
					HexaTile tileStart = TileStore.GetInstance ().getHexaTileByCoords (tileset.startPos);
					List<HexaTile> tiles = new List<HexaTile> ();
					// Candidates are the start tile's neighbours that exist, are not road, and
					// hold no active event.
					Array values = Enum.GetValues (typeof(HexaTool.neighboorPos));
					HexaTile hexaTile = HexaTool.getNeighboorHexaTile (HexaTool.neighboorPos.BottomLeft, tileStart);
					foreach (HexaTool.neighboorPos neighboorPos in values) {
						hexaTile = HexaTool.getNeighboorHexaTile (neighboorPos, tileStart);
						if (hexaTile != null && hexaTile.isRoad () == false && GetInstance ().getEvent (hexaTile.position) == null)
							tiles.Add (hexaTile);
					}
					if (tiles.Count > 0) {
						HexaTile tile = tiles [RandomConfig.Range (0, tiles.Count)];
						TileStore.GetInstance ().updateTile (tile, tile.tileset, TileLibrary.TILESTATE.GROUND);
						hEvent.position = tile.position;
						Debug.LogWarning ("Event tile : " + hEvent.position);
						TileStore.GetInstance ().map [(int)tile.position.x, (int)tile.position.y] = 0;
					} else {
						Debug.LogWarning ("Quest : An NPC was skipped.");
						return;
					}

				}
			}
		}
		
		// Events being loaded are already in events, so only new ones are created and stored.
		if (!load) {
			hEvent.create ();
			events.Add (hEvent);
		}
	}
	
	/// <summary>
	/// Moves an NPC from its road tile onto a random free non-road neighbour. It clears spawnOnRoad
	/// and radius, picks a new direction and destroys the decoration children. With no free
	/// neighbour the NPC is killed.
	/// </summary>
	public void placeNPCNearRoad (EventNPC evt)
	{
		HexaTile tileMain = evt.getTile ();
		List<HexaTile> tiles = new List<HexaTile> ();
		Array values = Enum.GetValues (typeof(HexaTool.neighboorPos));
		HexaTile hexaTile = HexaTool.getNeighboorHexaTile (HexaTool.neighboorPos.BottomLeft, tileMain);
		foreach (HexaTool.neighboorPos neighboorPos in values) {
			hexaTile = HexaTool.getNeighboorHexaTile (neighboorPos, tileMain);
			if (hexaTile != null && hexaTile.isRoad () == false && GetInstance ().getEvent (hexaTile.position) == null)
				tiles.Add (hexaTile);
		}
		if (tiles.Count > 0) {
			HexaTile tile = tiles [RandomConfig.Range (0, tiles.Count)];
			// setPosition receives both the new and the previous position.
			Vector3 oldPos = evt.position;
			evt.changePosition (tile.position);
			evt.setPosition (evt.position, oldPos);
			evt.spawnOnRoad = false;
			evt.radius = 0;

			evt.chooseDirection (evt.position);
			evt.changeDirection (evt.direction);
			for (int i = evt.getSprite ().containerDeco.transform.childCount - 1; i >= 0; i--) {
				UnityEngine.Object.Destroy (evt.getSprite ().containerDeco.transform.GetChild (i).gameObject);
			}
			evt.getSprite ().containerDeco.renderer.enabled = false;
		} else {
			evt.kill();
		}
	}

	/// <summary>
	/// Returns the first active NPC at pos. Unity's Vector3 == matches approximately equal vectors.
	/// </summary>
	public EventNPC getNPC (Vector3 pos)
	{
		foreach (HexaEvent hEvent in events) {
			if (hEvent.active == false)
				continue;
			if (hEvent is EventNPC && hEvent.position == pos) {
				return hEvent as EventNPC;
			}
		}
		return null;
	}

	/// <summary>
	/// Matches on dispatchTiles rather than position. Returns null, not an empty list, when nothing
	/// matches.
	/// </summary>
	public List<HexaEvent> getEvents (Vector3 pos)
	{
		List<HexaEvent> hEvenList = new List<HexaEvent> ();
		foreach (HexaEvent hEvent in events) {
			if (hEvent.active == false)
				continue;
			if (hEvent.dispatchTiles.Contains (pos)) {
				hEvenList.Add (hEvent);
			}
		}
		if (hEvenList.Count == 0)
			return null;
		return hEvenList;
	}
	
	/// <summary>
	/// An event whose dispatch tiles include several of the given positions appears once for each
	/// matching position.
	/// </summary>
	public List<HexaEvent> getEvents (List<Vector3> posList)
	{
		List<HexaEvent> hEvenList = new List<HexaEvent> ();
		foreach (Vector3 pos in posList) {
			List<HexaEvent> list = getEvents (pos);
			if (list == null)
				continue;
			foreach(HexaEvent evt in list) {
				hEvenList.Add(evt);	
			}
		}
		return hEvenList;
	}

	/// <summary>
	/// Inactive events are included in this search.
	/// </summary>
	public HexaEvent getVortexNecropolisEvent ()
	{
		foreach (HexaEvent hEvent in events) {
			if (hEvent is EventNecropolisVortexStart) {
				return hEvent;
			}
		}
		return null;
	}

	public bool hasEvent (Vector3 pos)
	{
		foreach (HexaEvent hEvent in events) {
			if (hEvent.active == false)
				continue;
			if (hEvent.position == pos) {
				return true;
			}
		}
		return false;
	}

	public HexaEvent getEvent (Vector3 pos)
	{
		foreach (HexaEvent hEvent in events) {
			if (hEvent.active == false)
				continue;
			if (hEvent.position == pos) {
				return hEvent;
			}
		}
		return null;
	}

	/// <summary>
	/// Unlike getEvents, this matches on position and returns an empty list when nothing is found.
	/// </summary>
	public List<HexaEvent> getEventsAt (Vector3 pos)
	{
		List<HexaEvent> hEvenList = new List<HexaEvent> ();
		foreach (HexaEvent hEvent in events) {
			if (hEvent.active == false)
				continue;
			if (hEvent.position == pos) {
				hEvenList.Add (hEvent);
			}
		}
		return hEvenList;
	}
	
	public void focus (List<HexaEvent> events)
	{
		foreach (HexaEvent hEvent in events) {
			hEvent.focus ();
		}
	}

	public void blur (List<HexaEvent> events)
	{
		foreach (HexaEvent hEvent in events) {
			hEvent.blur ();
		}
	}

	/// <summary>
	/// Schedules only the first active, auto-dispatch, unvisited event, 0.2 seconds later. A second
	/// call before the first fires replaces hEventToDispatch. Null or no eligible event returns
	/// false.
	/// </summary>
	public bool canAutoDispatchEvents (List<HexaEvent> dispatchEvents)
	{
		if (dispatchEvents == null)
			return false;
		foreach (HexaEvent hEvent in dispatchEvents) {
			if (hEvent.active == false)
				continue;
			if (hEvent.autoDispatch == false)
				continue;
			if (hEvent.visited)
				continue;
			hEventToDispatch = hEvent;
			Invoke ("autodispatch", 0.2f);
			return true;
		}
		return false;
	}

	public void dispatch (HexaEvent hEvent)
	{
		// The event window is opened before the event's own dispatch runs.
		Singleton<UIWindowManager>.Instance.onClickBtn (UIWindowManager.WORLDUI_WINDOWS.EVENT);
		hEvent.dispatch ();
	}

	/*
	 * New day in game appear and call updateTime for each event.
	 */
	public void updateTime ()
	{
		foreach (HexaEvent hEvent in events) {
			hEvent.updateTime ();
		}
	}

	/// <summary>
	/// After every event's newDay, spawns up to nbSpawnEnemyPerDay enemies, capped by the floor
	/// maximum (2 per day, 9 present, maximum 10 gives 1). Each enemy is painted and prepared at
	/// once, and steps come from getAvailableStep.
	/// </summary>
	public void newDay ()
	{
		foreach (HexaEvent hEvent in events) {
			hEvent.newDay ();
		}
		
		Quest quest = WorldFloorStore.GetInstance ().currentQuest;
		if (WorldConfig.needSpawn (WorldFloorStore.GetInstance ().floorCurrent)) {
			
			int nbSpawnDay = WorldConfig.nbSpawnEnemyPerDay;
			int nbEnemyCurrent = quest.getNbEnemis ();
			if (nbEnemyCurrent + nbSpawnDay > WorldConfig.getNbMaxEnemyInFloor (WorldFloorStore.GetInstance ().floorCurrent)) {
				nbSpawnDay = WorldConfig.getNbMaxEnemyInFloor (WorldFloorStore.GetInstance ().floorCurrent) - nbEnemyCurrent;
			}
			if (nbSpawnDay > 0) {
				for (int i = 0; i < nbSpawnDay; i++) {
					QuestPatternStep step = quest.getAvailableStep ();
					if (step != null) {
						string nameNPC = WorldFloorStore.GetInstance ().currentQuest.enemiesAvailableOnMap [RandomConfig.Range (0, WorldFloorStore.GetInstance ().currentQuest.enemiesAvailableOnMap.Count)];
						EventEnemy eventEnemy = (EventEnemy)System.Activator.CreateInstance (System.Type.GetType (nameNPC));
						step.hEventEnemy.Add (eventEnemy);
						HexaTileset hexaTileset = TilesetStore.GetInstance ().getHexaTilesetByQuestStep (step);
						paintEvent (hexaTileset, eventEnemy);
						prepareEvent (eventEnemy);
					}
				}
			}
		}
	}
	
	public void prepareEvents ()
	{
		foreach (HexaEvent hEvent in events) {
			prepareEvent (hEvent);
		}
	}
	
	/// <summary>
	/// Hidden events, and NPCs with a radius, move by radius. Enemies without a radius aim at the
	/// tileset start. Buildings and other radius-free NPCs aim at the start, then at a random tile
	/// of each road run found among the tiles around them.
	/// </summary>
	public void prepareEvent (HexaEvent hEvent)
	{		
		if (!(hEvent is EventHidden)) 
			WorldMapUI.GetInstance ().addUIInformation (hEvent);
   
		if (hEvent is EventHidden) {
			hEvent.setPosition (hEvent.position, hEvent.radius);
		} else if (hEvent is EventNPC && hEvent is EventEnemy) {
			if (hEvent.radius != 0) {
				hEvent.setPosition (hEvent.position, hEvent.radius);
			} else {
				HexaTileset hetT = TilesetStore.GetInstance ().getHexaTileset (hEvent.position, true);
				hEvent.setPosition (hEvent.position, hetT.startPos);
			}
		} else if (hEvent is EventNPC && hEvent.radius != 0) {
			hEvent.setPosition (hEvent.position, hEvent.radius);
		} else if (hEvent is EventBuilding || hEvent is EventNPC) {
			
			HexaTileset het2 = TilesetStore.GetInstance ().getHexaTileset (hEvent.position, true);
			hEvent.setPosition (hEvent.position, het2.startPos);
			
			HexaTileArea area = new HexaTileArea ();
			area.startPos = hEvent.position;
			area.areaRange = 1;
			area.returnStart = false;
			area.refresh ();
			
			List<List<HexaTileAreaNode>> avail2 = new List<List<HexaTileAreaNode>> ();
			List<HexaTileAreaNode> avail1 = new List<HexaTileAreaNode> ();
			// Groups the surrounding tiles into runs of road tiles, each linked to the previous
			// one through connectedPathTile. A non-road tile, or a road tile not linked to the
			// previous one, ends the run and is left out itself.
			foreach (HexaTileAreaNode tile in area.allowedTiles) {
				HexaTile htile = TileStore.GetInstance ().getHexaTileByCoords (tile.position);
				if (htile.isRoad ()) {
					if (avail1.Count > 0) {
						if (htile.connectedPathTile.Contains (avail1 [avail1.Count - 1].position)) {
							avail1.Add (tile);
							continue;
						}
					} else {
						avail1.Add (tile);
						continue;
					}
				}
				
				if (avail1.Count > 0)
					avail2.Add (avail1);
				avail1 = new List<HexaTileAreaNode> ();
			}
			// The tiles form a ring, so a run touching both the first and the last tile is merged
			// into the first run.
			if (avail2.Count > 1 && avail2 [0].Contains (area.allowedTiles [0]) && avail2 [avail2.Count - 1].Contains (area.allowedTiles [area.allowedTiles.Count - 1])) {
				avail2 [0].AddRange (avail2 [avail2.Count - 1]);
				avail2.RemoveAt (avail2.Count - 1);	
			}
			// Runs that contain the tileset start are ignored, and setPosition is called once for
			// each remaining run.
			foreach (List<HexaTileAreaNode> h in avail2) {
				bool ignore = false;
				foreach (HexaTileAreaNode t in h) {
					if (t.position == het2.startPos) {
						ignore = true;
						break;
					}
				}
				if (ignore)
					continue;
				hEvent.setPosition (hEvent.position, h [RandomConfig.Range (0, h.Count)].position);	
			}
		}
		// Runs after all positions are set.
		hEvent.load ();
    }
}
