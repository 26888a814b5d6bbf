/*
 * Moves the hero to destTile after closing the current event. A zero destTile means a random pick
 * among tilesets whose start tile is a road and holds no events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class EventActionTeleport : EventAction
{
	public SerializableVector3 destTile = Vector3.zero;

	public EventActionTeleport()
	{
	}

	// Initial data
	public override void init()
	{
	}

	// Execute the action
	public override void execute()
	{
		this.setEventVisited();
		this.getHouse().cancel();

		if (destTile == Vector3.zero)
		{
			List<HexaTileset> randomRoadTilesets = new List<HexaTileset>();
			foreach (HexaTileset ts in TilesetStore.GetInstance ().tilesets) {
				if (!ts.hasRoad()) {
					continue;
				}
				
				bool evtsCheck = false;
				List<HexaEvent> evts = EventStore.GetInstance ().getEvents (ts.startPos);
				if (evts != null) {
					evtsCheck = true;
				}
				// Any event list at the start position rules the tileset out, even an empty one.
				if (evtsCheck) {
					continue;
				}
				
				HexaTile tile = TileStore.GetInstance ().getHexaTileByCoords (ts.startPos);
				if (tile.isRoad ()) {
					randomRoadTilesets.Add (ts);
				}
			}

			if (randomRoadTilesets.Count == 0) {
				// With no candidate, the event is already visited and closed, but the hero stays
				// where they are.
				return;
			}
			randomRoadTilesets.Shuffle ();
			HexaTileset destTileset = randomRoadTilesets [0];
			destTile = destTileset.startPos;
		}

		WorldMap.GetInstance().hero.teleport(destTile);
		WorldMap.GetInstance().hero.checkEvent();
	}
}
