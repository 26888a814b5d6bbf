using System.Collections.Generic;

public class HexaTilesetAreaNode {
	private HexaTilesetAreaNode _parent;
	
	/// <summary>
	/// The child.
	/// </summary>
	public HexaTilesetAreaNode child;
	
	/// <summary>
	/// Coordonnées cube
	/// </summary>
	public UnityEngine.Vector3 coords;

	/// <summary>
	/// Coordonnées Hexa
	/// </summary>
	public UnityEngine.Vector3 position;

	/// <summary>
	/// The range distance
	/// </summary>
	public int range;

	/// <summary>
	/// Room direction this node was reached by from its parent.
	/// </summary>
	public HexaTool.neighboorRooms neighboorRoom;

	public HexaTilesetAreaNode (UnityEngine.Vector3 _position) {
		position = _position;
		coords = UnityEngine.Vector3.zero;
	}

	public HexaTilesetAreaNode (UnityEngine.Vector3 _position, UnityEngine.Vector3 _coords) {
		position = _position;
		coords = _coords;
	}

	/// <summary>
	/// The parent.
	/// </summary>
	public HexaTilesetAreaNode parent {
		get {
			return _parent;
		}
		set {
			_parent = value;
			// The setter also writes the back link, so assigning null would throw; only the last
			// child assigned is kept.
			value.child = this;
		}
	}
}

/*
 * Area from a starting tileset, regarding his neighboors...
 */
public class HexaTilesetArea {
	/// <summary>
	/// The start position.
	/// </summary>
	public UnityEngine.Vector3 startPos;
	/// <summary>
	/// The allowed tiles.
	/// </summary>
	public List<HexaTilesetAreaNode> allowedTiles = new List<HexaTilesetAreaNode> ();

	/// <summary>
	/// Excepted tiles
	/// </summary>
	public List<UnityEngine.Vector3> exceptedTiles = new List<UnityEngine.Vector3> ();

	/// <summary>
	/// The range (nb rooms) around.
	/// </summary>
	public int areaRange;

	/// <summary>
	/// The start coord.
	/// </summary>
	public UnityEngine.Vector3 startCoord = UnityEngine.Vector3.zero;

	public HexaTilesetArea () {

	}
	
	/// <summary>
	/// Reset allowed tiles
	/// </summary>
	public void reset(){
		allowedTiles.Clear ();
	}
	
	/// <summary>
	/// The start node has range 0 and no parent, and is never added to allowedTiles itself. Results
	/// are appended without clearing.
	/// </summary>
	public void refresh () {
		// 1. Get first tile
		List<HexaTilesetAreaNode> curTiles = new List<HexaTilesetAreaNode> ();
		curTiles.Add (new HexaTilesetAreaNode(startPos, startCoord));
		
		refresh (curTiles);
	}
	
	/// <summary>
	/// Refresh allowed tiles, from specific existing tiles
	/// </summary>
	/// <param name="tiles">Tiles.</param>
	public void refresh (List<HexaTilesetAreaNode> tiles) {
		// Find tiles that are not in allowedTiles
		getTileAround (tiles);
	}
	
	/// <summary>
	/// Gets the tile around recursive.
	/// </summary>
	public void getTileAround (List<HexaTilesetAreaNode> tiles) {
		
		List<HexaTilesetAreaNode> newTiles = new List<HexaTilesetAreaNode> ();
		
		foreach (HexaTilesetAreaNode curNode in tiles) {
			
			// get Proximity rooms
			List<HexaTilesetAreaNode> proxPos = getProxTiles(curNode);
			
			foreach (HexaTilesetAreaNode tile in proxPos) {
				tile.parent = curNode;
				
				// 1. Is max range ?
				if (curNode.range == areaRange) {
					continue;
				}
				
				// 2. Is in allowed area ?
				if (tile.position == startPos || containsTileAreaNode (allowedTiles, tile)) {
					continue;
				}
				
				// 3. Already see tile ?
				if (containsTileAreaNode (newTiles, tile)) {
					continue;
				}

				// 4. Is not an excepted tile ?
				if (exceptedTiles.Contains(tile.coords)) {
					continue;
				}
				
				// Add to allowed and retry
				tile.range = curNode.range + 1;
				newTiles.Add (tile);
				allowedTiles.Add (tile);
			}
		}
		
		if (newTiles.Count > 0) {
			getTileAround (newTiles);
		}
	}

	/// <summary>
	/// Gets the path from a destination tile to start pos
	/// </summary>
	/// <returns>The path.</returns>
	/// <param name="dest">Destination coords.</param>
	public List<HexaTilesetAreaNode> getPath (UnityEngine.Vector3 dest) {
		// Find dest in allowedTiles
		HexaTilesetAreaNode targetNode = null;
		foreach (HexaTilesetAreaNode tile in allowedTiles) {
			// Looks up by room coords, not position, so two nodes with equal coords return the
			// first one added.
			if (tile.coords == dest) {
				targetNode = tile;
				break;
			}
		}
		
		if (targetNode == null) {
			return null;
		}
		
		// Start from target Node, get parents
		List<HexaTilesetAreaNode> path = new List<HexaTilesetAreaNode> ();
		
		// Get parent path
		bool isFinished = true;
		HexaTilesetAreaNode curNode = targetNode;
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
	
	private bool containsTileAreaNode (List<HexaTilesetAreaNode> nodes, HexaTilesetAreaNode dest) {
		foreach (HexaTilesetAreaNode node in nodes) {
			if (node.position == dest.position) {
				return true; 
			}
		}
		
		return false;
	}

	/**
	 * Tileset Neighboors
	 */
	private List<HexaTilesetAreaNode> getProxTiles (HexaTilesetAreaNode node) {
		List<HexaTilesetAreaNode> result = new List<HexaTilesetAreaNode> ();
		System.Array values = System.Enum.GetValues(typeof(HexaTool.neighboorRooms));
		foreach (HexaTool.neighboorRooms proxNeighboor in values) {
			// Get tile position
			UnityEngine.Vector3 pos = HexaTool.getNeighboorTilesetPos(proxNeighboor, node.position);
			// Rooms whose anchor tile is off the map are dropped before their coords are worked
			// out.
			if (!WorldMap.GetInstance().inMap(pos)) {
				// Not in map, don't verify his status
				continue;
			}
			// Room coords move on their own axes: Top is (+1,+1), Bottom (-1,-1), TopRight and
			// BottomLeft change x only, TopLeft and BottomRight change y only.
			UnityEngine.Vector3 nCoords = node.coords;

			if (proxNeighboor == HexaTool.neighboorRooms.BottomLeft) {
				nCoords.x--;
				nCoords.y = nCoords.y;
			}else if (proxNeighboor == HexaTool.neighboorRooms.BottomRight) {
				nCoords.x = nCoords.x;
				nCoords.y--;
			}else if (proxNeighboor == HexaTool.neighboorRooms.Bottom) {
				nCoords.x--;
				nCoords.y--;
			}else if (proxNeighboor == HexaTool.neighboorRooms.Top) {
				nCoords.x ++;
				nCoords.y ++;
			}else if (proxNeighboor == HexaTool.neighboorRooms.TopLeft) {
				nCoords.x = nCoords.x;
				nCoords.y ++;
			}else if (proxNeighboor == HexaTool.neighboorRooms.TopRight) {
				nCoords.x ++;
				nCoords.y = nCoords.y;
			}
			
			HexaTilesetAreaNode n = new HexaTilesetAreaNode(pos, nCoords);
			n.neighboorRoom = proxNeighboor;
			result.Add (n);
		}
		
		return result;
	}
}
