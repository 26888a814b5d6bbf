using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tile prefabs allowed around each building type; TilesetConfig paints them on the free
/// neighbours of a building. A building with no entry gets no neighbours.
/// </summary>
public class EventNeighboorLibrary : Singleton<EventNeighboorLibrary> {

	[System.Serializable]
	public class Entry
	{
		public EventLibrary.BUILDING building;
		// Each prefab must carry a HexaSprite whose tileID is known to TilesetLibrary.
		public List<GameObject> tiles = new List<GameObject>();
	}

	public List<Entry> entries = new List<Entry>();

	/// <summary>
	/// The tiles of the first entry for this building, or an empty list when there is none. The
	/// caller only reads the list.
	/// </summary>
	public List<GameObject> getAvailableTiles(EventLibrary.BUILDING building)
	{
		foreach(Entry entry in entries)
		{
			if(entry != null && entry.building == building && entry.tiles != null)
				return entry.tiles;
		}
		return new List<GameObject>();
	}
}
