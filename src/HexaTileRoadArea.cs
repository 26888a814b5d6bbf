using System.Collections.Generic;

/*
 * Area from starting tile, regarding his neighboors...
 */
public class HexaTileRoadArea {
	/// <summary>
	/// The start position.
	/// </summary>
	public UnityEngine.Vector3 startPos;
	/// <summary>
	/// The allowed tiles.
	/// </summary>
	public List<HexaTileRoadAreaNode> allowedTiles = new List<HexaTileRoadAreaNode> ();
	/// <summary>
	/// The range (nb tiles) around.
	/// </summary>
	public int areaRange;
	/// <summary>
	/// The direction.
	/// </summary>
	public HexaTool.neighboorPos startDirection;
	/// <summary>
	/// When false, road neighbours off the map are still gathered; the start tile itself is never
	/// checked against the map.
	/// </summary>
	public bool checkInMap = true;

	public HexaTileRoadArea () {

	}
		
	/// <summary>
	/// Reset allowed tiles
	/// </summary>
	public void reset(){
		allowedTiles.Clear ();
	}

	/// <summary>
	/// Walks outward along roads from the tile in startDirection, which starts at range 1. Results
	/// are appended to allowedTiles without clearing it, so call reset first to rebuild from
	/// scratch.
	/// </summary>
	public void refresh () {
		// 1. Get first tile
		HexaTile tile = TileStore.GetInstance ().getHexaTileByCoords (startPos);
		// tile on start direction
		HexaTile dirTile =  HexaTool.getNeighboorHexaTile(startDirection, tile);
		// The start tile must exist in the store, since getNeighboorHexaTile reads its position.
		if (dirTile == null) {
			// No available tile on this direction
			return;
		}
		// Need at least one road tile on this direction
		if (dirTile.roadNeighboors.Count == 0) {
			return;
		}

		// Add it to allowed tiles
		HexaTileRoadAreaNode area = new HexaTileRoadAreaNode (dirTile.position);
		// The entry side is stored so getProxTiles does not step straight back out through it.
		area.neighboorPos = HexaTool.getInvertDirection (startDirection);
		area.range = 1;
		allowedTiles.Add (area);

		// Refresh allowed tiles (array)
		List<HexaTileRoadAreaNode> curTiles = new List<HexaTileRoadAreaNode> ();
		curTiles.Add (area);

		refresh (curTiles);
	}

	/// <summary>
	/// Refresh allowed tiles, from specific existing tiles
	/// </summary>
	/// <param name="tiles">Tiles.</param>
	public void refresh (List<HexaTileRoadAreaNode> tiles) {
		// Find tiles that are not in allowedTiles
		getTileAround (tiles);
	}
	
	/// <summary>
	/// Gets the tile around recursive.
	/// </summary>
	public void getTileAround (List<HexaTileRoadAreaNode> tiles) {

		List<HexaTileRoadAreaNode> newTiles = new List<HexaTileRoadAreaNode> ();

		foreach (HexaTileRoadAreaNode curNode in tiles) {

			// get Proximity tiles
			List<HexaTileRoadAreaNode> proxPos = getProxTiles(curNode);

			foreach (HexaTileRoadAreaNode tile in proxPos) {
				// Parent is set before filtering, so rejected nodes also point back at curNode,
				// but only accepted ones are kept.
				tile.parent = curNode;

				// 1. Filter start pos
				if (tile.position == startPos) {
					continue;
				}

				// 2. Is max range ?
				if (curNode.range >= areaRange) {
					continue;
				}

				// 3. Is in allowed area ?
				if (containsTileAreaNode (allowedTiles, tile)) {
					continue;
				}

				// 4. Already see tile ?
				if (containsTileAreaNode (newTiles, tile)) {
					continue;
				}

				// Add to allowed and retry
				tile.range = curNode.range + 1;
				newTiles.Add (tile);
				allowedTiles.Add (tile);
			}
		}

		if (newTiles.Count > 0) {
			// Breadth-first by recursion: one call per ring, so stack depth grows with areaRange.
			getTileAround (newTiles);
		}
	}

	/// <summary>
	/// Gets the path from a destination tile to start pos
	/// </summary>
	/// <returns>The path.</returns>
	/// <param name="dest">Destination.</param>
	public List<HexaTileRoadAreaNode> getPath (HexaTileRoadAreaNode dest) {
		HexaTileRoadAreaNode targetNode = dest;
		
		if (targetNode == null) {
			return null;
		}
		
		// Start from target Node, get parents
		List<HexaTileRoadAreaNode> path = new List<HexaTileRoadAreaNode> ();
		
		// Get parent path
		bool isFinished = true;
		HexaTileRoadAreaNode curNode = targetNode;
		// The returned list runs from dest back to the first node; a chain ending at a node with
		// no parent ends the walk.
		while (isFinished) {
			path.Add(curNode);
			if (curNode.parent == null) {
				// Finished
				isFinished = false;
				break;
			}
			curNode = curNode.parent;
		}
		
		return path;
	}

	private bool containsTileAreaNode (List<HexaTileRoadAreaNode> nodes, HexaTileRoadAreaNode dest) {
		foreach (HexaTileRoadAreaNode node in nodes) {
			// Nodes match on grid position only, so range and direction are ignored when testing
			// for duplicates.
			if (node.position == dest.position) {
				return true; 
			}
		}
		
		return false;
	}

	/**
	 * Road Neighboors
	 */
	private List<HexaTileRoadAreaNode> getProxTiles (HexaTileRoadAreaNode node) {
		List<HexaTileRoadAreaNode> result = new List<HexaTileRoadAreaNode> ();
		HexaTile fromTile = TileStore.GetInstance ().getHexaTileByCoords (node.position);
		if (fromTile == null) {
			return result;
		}
		foreach (HexaTool.neighboorPos proxNeighboor in fromTile.roadNeighboors) {
			// Skips the road side the node was entered from.
			if (proxNeighboor == node.neighboorPos) {
				continue;
			}
			// Get tile position
			UnityEngine.Vector3 pos = HexaTool.getNeighboorPos(proxNeighboor, node.position);
			if (checkInMap == true) {
				if (!WorldMap.GetInstance().inMap(pos)) {
					// Not in map, don't verify his status
					continue;
				}
			}

			HexaTileRoadAreaNode n = new HexaTileRoadAreaNode(pos);
			n.neighboorPos = HexaTool.getInvertDirection(proxNeighboor);
			
			result.Add (n);
		}
		
		return result;
	}
}
