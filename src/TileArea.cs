/*
 * Collects the tiles reachable from startTile within areaRange, filtered by map limits, the
 * player's field of view, excepted tiles and a walkability rule. refresh() runs a breadth-first
 * flood through getTileAround and links each found node to the node it came from, so getPath can
 * walk back. refresh(bool) instead shifts a precomputed shape from the static caches that
 * cacheResult fills. Results accumulate in allowedTiles, so call reset before reusing an instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileArea
{
	/// <summary>
	/// How getProxTiles expands: every neighbour, straight lines from the start, or a single line
	/// along algoDirection.
	/// </summary>
	public enum Algo
	{
		NoDiagonals,
		Cross,
		Direction,
	}
	
	/// <summary>
	/// Rule deciding whether a candidate tile joins the area, from its terrain walkability and
	/// whether a living unit stands on it.
	/// </summary>
	public enum Walkable
	{
		True, // True
		False, // One must check the obstacle
		Both, // One must not check the obstacle
		BothOnlyCharacter, // One must not check the obstacle and it only count character not empty
		WalkableCharacterNotObstacle, // Check only if there is not already a character in.
		JustCharacter,
		JustCharacterNoInvisible
	}

	public Algo algo = Algo.NoDiagonals;
	public Vector3 startTile;
	/// <summary>
	/// When true, the start tile itself is also added to allowedTiles.
	/// </summary>
	public bool returnStart = false;
	public int areaRange;
	public HexaConfig.direction algoDirection = HexaConfig.direction.BottomLeft;
	public bool overrideWalkable = false;
	/// <summary>
	/// From this range on, overrideWalkableAlgo replaces walkable when overrideWalkable is set.
	/// </summary>
	public int overrideWalkableRange;

	
	public Walkable walkable = Walkable.Both;	
	public Walkable overrideWalkableAlgo = Walkable.Both;

	/// <summary>
	/// When false, tiles off the map or typed OutOfMap are dropped; outOfView false drops tiles
	/// outside the player's field of view.
	/// </summary>
	public bool outOfLimit = true;
	public bool outOfView = true;

	/// <summary>
	/// Output list; each node's range is its step count from the start.
	/// </summary>
	public List<TileAreaNode> allowedTiles = new List<TileAreaNode>();
    public List<Vector3> exceptedTiles = new List<Vector3>();

	/// <summary>
	/// To prevent the first launch where the cache is not in memory
	/// </summary>
	static public List<TileAreaNode> cacheResultEvenPosNoDiagonal = new List<TileAreaNode>();
	/// <summary>
	/// Shapes built around row 0 (Even) and row 1 (Odd); until cacheResult runs, refresh(bool) adds
	/// nothing but the optional start tile.
	/// </summary>
	static public List<TileAreaNode> cacheResultOddPosNoDiagonal = new List<TileAreaNode>();
	static public List<TileAreaNode> cacheResultEvenPosCross = new List<TileAreaNode>();
	static public List<TileAreaNode> cacheResultOddPosCross = new List<TileAreaNode>();

	/// <summary>
	/// Floods with default filters, so the shapes depend only on row parity and not on the map.
	/// Entries beyond the cached range never appear in refresh(bool) results.
	/// </summary>
	static public void cacheResult(int range)
	{
		var newArea = new TileArea();
		newArea.algo = Algo.NoDiagonals;
		newArea.areaRange = range;
		newArea.startTile = Vector3.zero;
		newArea.refresh();

		cacheResultEvenPosNoDiagonal = newArea.allowedTiles;



		newArea = new TileArea();
		newArea.algo = Algo.NoDiagonals;
		newArea.areaRange = range;
		newArea.startTile = new Vector3(0,1,0);
		newArea.refresh();
		
		cacheResultOddPosNoDiagonal = newArea.allowedTiles;

		newArea = new TileArea();
		newArea.algo = Algo.Cross;
		newArea.areaRange = range;
		newArea.startTile = Vector3.zero;
		newArea.refresh();
		
		cacheResultEvenPosCross = newArea.allowedTiles;



		newArea = new TileArea();
		newArea.algo = Algo.Cross;
		newArea.areaRange = range;
		newArea.startTile = new Vector3(0,1,0);
		newArea.refresh();
		
		cacheResultOddPosCross = newArea.allowedTiles;
	}

	public void reset()
	{
		allowedTiles.Clear();
	}

	/// <summary>
	/// The flood seed is a separate node from the one returnStart adds; every found node chains
	/// back to the seed through parent.
	/// </summary>
	public void refresh()
	{
		var startTilesTmp = new List<TileAreaNode>();
		startTilesTmp.Add(new TileAreaNode(startTile));

		if(returnStart)
		{
			TileAreaNode node = new TileAreaNode(startTile);
			allowedTiles.Add(node);
		}

		refresh(startTilesTmp);
	}

	public void refresh(List<TileAreaNode> tiles)
	{
		getTileAround(tiles);
	}

	/// <summary>
	/// Builds the area without flooding: it shifts cached entries within areaRange onto startTile
	/// and applies the filters per tile. Unlike the flood, a rejected tile does not hide the tiles
	/// beyond it, because the shape was computed without filters.
	/// </summary>
	public void refresh(bool cache)
	{
		bool even = true;

		// even ends up true for odd rows, which selects the caches built from row 1.
		if(startTile.y%2 == 0)
		{
			even = false;
		}



		List<TileAreaNode> cache_result = cacheResultOddPosNoDiagonal;


		if(algo == Algo.Cross)
		{
			cache_result = cacheResultEvenPosCross;


			if(even)
			{
				cache_result = cacheResultOddPosCross;
			}
		}
		else if(algo == Algo.NoDiagonals)
		{
			cache_result = cacheResultEvenPosNoDiagonal;

			if(even)
			{
				cache_result = cacheResultOddPosNoDiagonal;
			}
		}


		if(returnStart)
		{
			allowedTiles.Add(new TileAreaNode(startTile));
		}

		foreach(TileAreaNode walk in cache_result)
		{
			if(walk.range > areaRange)
				continue;

			// Odd-row shapes were built around (0,1), so y is reduced by one. For example, with
			// start (5,3), a cached (0,2) becomes (5,5) and then (5,4).
			var position = walk.position + startTile;
			if(startTile.y%2 != 0)
			{
				position.y -= 1;
			}

			var node = new TileAreaNode(position);
			node.range = walk.range;



			if(!returnStart)
			{
				if(node.position == startTile)
				{
					continue;
				}
			}

			if(!outOfLimit)
			{
				if(TileUtils.isOutOfLimit(node.position))
				{
					continue;
				}
			}
			
			if(!outOfView)
			{
				if(!Singleton<UnitsManager>.Instance.isInFOVPlayer(node.position))
					continue;
			}

			// Is it a tile which will excepted ?
			if(exceptedTiles.Contains(node.position))
				continue;
			
			Walkable walkableToCheck = walkable;
			// The node's own range is compared here; the flood compares its parent's range.
			if(overrideWalkable && node.range >= overrideWalkableRange)
			{
				walkableToCheck = overrideWalkableAlgo;
			}

			bool walkableTile = TileUtils.isWalkable(node.position);

			// Invisible ? => Not walkable
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(node.position);
			// An invisible unit that is not on the current turn's team makes its tile count as not
			// walkable.
			if(unit != null && Singleton<BuffManager>.Instance.isInvisible(unit) && Singleton<TurnManager>.Instance.currentTurn != unit.team)
				walkableTile = false;
			
			if(walkableToCheck == Walkable.True && !walkableTile)
			{
				continue;
			}
			
			if(walkableToCheck == Walkable.False && walkableTile)
			{
				continue;
			}
			
			if(walkableToCheck == Walkable.BothOnlyCharacter && !walkableTile && UnitsManager.getCharacterAtTileNotDead(node.position) == null)
			{
				continue;
			}
			
			// Drops only tiles that are unwalkable, empty and typed Obstacle; unwalkable Deco or
			// Hole tiles stay.
			if(walkableToCheck == Walkable.WalkableCharacterNotObstacle && !walkableTile && UnitsManager.getCharacterAtTileNotDead(node.position) == null && TileUtils.isObstacle(node.position))
			{
				continue;
			}
			
			if(walkableToCheck == Walkable.JustCharacter && UnitsManager.getCharacterAtTileNotDead(node.position) == null)
			{
				continue;
			}

			if(walkableToCheck == Walkable.JustCharacterNoInvisible)
			{
				var chara = UnitsManager.getCharacterAtTileNotDead(node.position);

				if(chara == null)
					continue;

				if(Singleton<BuffManager>.Instance.isInvisible(chara))
					continue;
			}
			
			allowedTiles.Add(node);
		}
	}
	
	/// <summary>
	/// Handles one breadth-first layer per call: it keeps the neighbours that pass the filters,
	/// then recurses on that new layer until a layer adds nothing. A tile is skipped once accepted,
	/// so it keeps the range of the first layer that took it.
	/// </summary>
	public void getTileAround(List<TileAreaNode> tiles)
	{
		var tilesTmp = new List<TileAreaNode>();

		foreach(var tile in tiles)
		{
			var proxTiles = getProxTiles(tile);

			foreach(var proxTile in proxTiles)
			{			
				// Links back so getPath can retrace the route.
				proxTile.parent = tile;

				// The flood never adds the start; only returnStart in refresh() does.
				if(proxTile.position == startTile)
				{
					continue;
				}

				// Nodes at exactly areaRange are not expanded, so areaRange 2 yields rings 1 and
				// 2.
				if(tile.range == areaRange)
					continue;

				// Position-only checks against earlier layers and the current one keep each
				// position once.
				if(containsTileAreaNode(allowedTiles, proxTile))
					continue;

				// Skip is it's already in the list we will refresh
				if(containsTileAreaNode(tilesTmp, proxTile))
					continue;

				// Is it a tile which will excepted ?
				if(exceptedTiles.Contains(proxTile.position))
					continue;

				if(!outOfLimit)
				{

					if(TileUtils.isOutOfLimit(proxTile.position))
						continue;
				}

				if(!outOfView)
				{
					if(!Singleton<UnitsManager>.Instance.isInFOVPlayer(proxTile.position))
						continue;
				}


				
				Walkable walkableToCheck = walkable;

				// Here the parent's range is compared, so with overrideWalkableRange 2 the
				// override first applies at range 3.
				if(overrideWalkable && tile.range >= overrideWalkableRange)
				{
					walkableToCheck = overrideWalkableAlgo;
				}

				// Walkable
				bool walkableTile = TileUtils.isWalkable(proxTile.position);


				// Invisible ? => Not walkable
				HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(proxTile.position);
				// An invisible unit of the team whose turn it is makes its tile count as not
				// walkable.
				if(unit != null && Singleton<BuffManager>.Instance.isInvisible(unit) && Singleton<TurnManager>.Instance.currentTurn == unit.team)
					walkableTile = false;
					
				if(walkableToCheck == Walkable.True && !walkableTile )
				{
					continue;
				}

				if(walkableToCheck == Walkable.False && walkableTile)
				{
					continue;
				}

				if(walkableToCheck == Walkable.BothOnlyCharacter && !walkableTile && UnitsManager.getCharacterAtTileNotDead(proxTile.position) == null)
				{
					continue;
				}

				if(walkableToCheck == Walkable.WalkableCharacterNotObstacle && !walkableTile && UnitsManager.getCharacterAtTileNotDead(proxTile.position) == null && TileUtils.isObstacle(proxTile.position))
				{
					continue;
				}

				if(walkableToCheck == Walkable.JustCharacter && UnitsManager.getCharacterAtTileNotDead(proxTile.position) == null)
				{
					continue;
				}
				
				
				if(walkableToCheck == Walkable.JustCharacterNoInvisible)
				{
					var chara = UnitsManager.getCharacterAtTileNotDead(proxTile.position);
					
					if(chara == null)
						continue;
					
					if(Singleton<BuffManager>.Instance.isInvisible(chara))
						continue;
				}
				

				// Keep it
				proxTile.range = tile.range + 1;
				tilesTmp.Add(proxTile);

				allowedTiles.Add(proxTile);
			}
		}

		if(tilesTmp.Count > 0)
		{
			getTileAround(tilesTmp);
		}
	}

	/// <summary>
	/// Returns dest first, then its parents, ending at the first node without a parent; returns
	/// null when dest is not in allowedTiles.
	/// </summary>
	public List<TileAreaNode> getPath(Vector3 dest)
	{
		TileAreaNode _destNode = null;

		foreach(TileAreaNode node in allowedTiles)
		{
			if(node.position == dest)
			{
				_destNode = node;
				break;
			}
		}

		// dest is not in the range
		if(_destNode == null)
		{
			return null;
		}


		// Get path
		List<TileAreaNode> path = new List<TileAreaNode>();
		
		bool needMore = true;
		TileAreaNode nodeTmp = _destNode;
		while(needMore)
		{
			path.Add(nodeTmp);

			if(nodeTmp.parent == null)
			{
				needMore = false;
				break;
			}

			nodeTmp = nodeTmp.parent;
		}

		return path;
	}
	
	public bool containsTileAreaNode(List<TileAreaNode> nodes, TileAreaNode dest)
	{
		foreach(var node in nodes)
		{
			if(node.position == dest.position)
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns new nodes, each tagged with the neighboorPos that reached it; Cross relies on that
	/// tag to continue in a straight line.
	/// </summary>
	List<TileAreaNode> getProxTiles(TileAreaNode node)
	{
		List<TileAreaNode> outputNodes = new List<TileAreaNode>();
		System.Array enumValues = System.Enum.GetValues(typeof(HexaTool.neighboorPos));

		switch(algo)
		{
            case Algo.NoDiagonals:
                enumValues = System.Enum.GetValues(typeof(HexaTool.neighboorPos));

			foreach(HexaTool.neighboorPos neighboorPos in enumValues)
			{
				var nodePosition = HexaTool.getNeighboorPos(neighboorPos, node.position);
				var newNode = new TileAreaNode(nodePosition);
				newNode.neighboorPos = neighboorPos;
				outputNodes.Add(newNode);
			}
			break;
            case Algo.Cross:
			// Only the seed lacks a parent, so the first ring spreads in every direction and each
			// later node extends its own line.
			if(node.parent == null)
			{
				enumValues = System.Enum.GetValues(typeof(HexaTool.neighboorPos));

				foreach(HexaTool.neighboorPos neighboorPos in enumValues)
				{
					var nodePosition = HexaTool.getNeighboorPos(neighboorPos, node.position);
					var newNode = new TileAreaNode(nodePosition);
					newNode.neighboorPos = neighboorPos;
					outputNodes.Add(newNode);
				}
			}
			else
			{
				enumValues = new HexaTool.neighboorPos[]{node.neighboorPos};
	
				foreach(HexaTool.neighboorPos neighboorPos in enumValues)
				{
					var nodePosition = HexaTool.getNeighboorPos(neighboorPos, node.position);
					var newNode = new TileAreaNode(nodePosition);
					newNode.neighboorPos = neighboorPos;
					outputNodes.Add(newNode);
				}
			}

			break;
            case Algo.Direction:
			enumValues = new HexaTool.neighboorPos[]{TileUtils.getNeighboorPos(algoDirection)};

			foreach(HexaTool.neighboorPos neighboorPos in enumValues)
			{
				var nodePosition = HexaTool.getNeighboorPos(neighboorPos, node.position);
				var newNode = new TileAreaNode(nodePosition);
				newNode.neighboorPos = neighboorPos;
				outputNodes.Add(newNode);
			}
			
			break;
		}

		return outputNodes;
	}
}
