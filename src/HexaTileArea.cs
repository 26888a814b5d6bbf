/*
 * Floods outward from startPos over grid positions, breadth first, to list every position within
 * areaRange with its step count and parent, then traces routes back through those parents. Filters
 * narrow the search: exceptedTiles are never entered, a non-empty searchTiles limits it to its own
 * positions, and reaching stopTile ends it. cacheResult stores one flood from an even row and one
 * from an odd row, and refresh(bool) reuses them by shifting them to startPos instead of
 * searching. Results build up in allowedTiles until reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaTileAreaNode
{
	
	public Vector3 position;
	
	public HexaTool.neighboorPos neighboorPos;
	
	public int range;
	
	private HexaTileAreaNode _parent;
	
	public HexaTileAreaNode child;
	
	public HexaTileAreaNode(Vector3 _position)
	{
		position = _position;
	}
	
	/// <summary>
	/// Setting the parent also makes this node the parent's child; the last assignment wins, and
	/// assigning null throws.
	/// </summary>
	public HexaTileAreaNode parent
	{
		get
		{	
			return _parent;			
		}
		set
		{	
			_parent = value;
			value.child = this;			
		}
		
	}
}

public partial class HexaTileArea
{
	
	public Vector3 startPos;
	public int areaRange;
	
	public List<HexaTileAreaNode> allowedTiles = new List<HexaTileAreaNode>();
	public List<HexaTileAreaNode> searchTiles = new List<HexaTileAreaNode>();
	public List<HexaTileAreaNode> exceptedTiles = new List<HexaTileAreaNode>();
	
	public List<HexaTileAreaNode> notDisplayOrOutOfViewTiles = new List<HexaTileAreaNode>();
	
	public Vector3 stopTile = Vector3.one;
	
	public bool checkInMap = true;
	
	public bool returnStart = false;
	
	public bool tilesetOrder=false;
	public bool randomDirection=false;

	public HexaTileArea()
	{
		
	}

	/// <summary>
	/// Shared by every instance, filled only by cacheResult, and empty before it runs.
	/// </summary>
	public static List<HexaTileAreaNode> cacheResultEvenPos = new List<HexaTileAreaNode>();
	public static List<HexaTileAreaNode> cacheResultOddPos = new List<HexaTileAreaNode>();
	/// <summary>
	/// Two origins are needed because neighbour offsets differ between even and odd rows; (0,1)
	/// serves as the odd-row origin.
	/// </summary>
	public static void cacheResult(int range)
	{
		
		
		HexaTileArea area = new HexaTileArea();
		area.areaRange = range;
		area.startPos = Vector3.zero;
		area.returnStart = true;
		area.checkInMap=false;
		
		area.refresh();
		cacheResultEvenPos = area.allowedTiles;


		area = new HexaTileArea();
		area.areaRange = range;
		area.startPos = new Vector3(0,1,0);
		area.returnStart = true;
		area.checkInMap=false;
		area.refresh();
		cacheResultOddPos = area.allowedTiles;


	}
	

	/// <summary>
	/// exceptedTiles is not cleared, so exclusions survive a reset.
	/// </summary>
	public void reset()
	{
		
		allowedTiles.Clear();
		notDisplayOrOutOfViewTiles.Clear();
		searchTiles.Clear();
		
	}
	
	
	public void refresh()
	{
		
		// This start node has range 0 and no parent, so getPath ends there.
		if(returnStart)
		{
			HexaTileAreaNode node = new HexaTileAreaNode (startPos);
			allowedTiles.Add(node);
		}
		
		List<HexaTileAreaNode> tiles = new List<HexaTileAreaNode>();
		tiles.Add(new HexaTileAreaNode(startPos));
		refresh(tiles);
		
	}
	
	public void refresh( List<HexaTileAreaNode> tiles)
	{
		
		getTileAround(tiles);
		
	}

	/// <summary>
	/// No search runs and the filters are not applied; only the range limit and returnStart are
	/// honoured, and the argument is never read.
	/// </summary>
	public void refresh(bool cache)
	{
		List<HexaTileAreaNode> list = cacheResultOddPos;
		if(startPos.y % 2 == 0)
		{
			list = cacheResultEvenPos;
		}
		
		foreach(HexaTileAreaNode node  in list)
		{
			
			// Nodes beyond areaRange are skipped, and the range given to cacheResult caps how far
			// any result can reach.
			if(node.range > areaRange) continue;

			Vector3 posTrueCoord = node.position + startPos;
			// Odd-cache positions are measured from (0,1), so that extra row is removed: for
			// startPos (4,3), the cache origin (0,1) maps to (4,4) and then back to (4,3).
			if(startPos.y %2 != 0)
			{
				posTrueCoord.y -=1;
			}
			
			HexaTileAreaNode copyNode = new HexaTileAreaNode(posTrueCoord);
			copyNode.range = node.range;
			
			if(!returnStart && copyNode.position == startPos ) continue;

			
			
			allowedTiles.Add(copyNode);
		}
		
	}
	
	
	
	
	public void getTileAround(List<HexaTileAreaNode> tiles)
	{
		List<HexaTileAreaNode> newNode = new List<HexaTileAreaNode>();
		foreach(HexaTileAreaNode node in tiles)
		{
			List<HexaTileAreaNode> proxTiles = getProxTiles(node);
			
			foreach(HexaTileAreaNode proxTile in proxTiles)
			{
				
				
				
				proxTile.parent = node;
				// Without returnStart the start position is never added, even when a neighbour
				// leads back to it.
				if(!returnStart && proxTile.position == startPos ) continue;
				
				if( node.range == areaRange)continue;
				
				if(containsTileAreaNode(allowedTiles,proxTile)) 			continue;
				if(containsTileAreaNode(newNode,proxTile)) 					continue;
				if(containsTileAreaNode(exceptedTiles,proxTile)) 			continue;
				// A non-empty searchTiles admits only positions it lists, compared by position.
				if(searchTiles.Count > 0 && !containsTileAreaNode(searchTiles,proxTile)) 		continue;
				
				
				proxTile.range = node.range+1;
				newNode.Add(proxTile);
				allowedTiles.Add(proxTile);
				
				if(stopTile == proxTile.position)
				{
					// The search stops in the middle of a ring; because each recursive call is the
					// last statement of its caller, returning here ends the whole search.
					return;
				}
				
				
			}
		}
		
		
		if(newNode.Count > 0)
		{
			getTileAround(newNode);
		}
	}
	/// <summary>
	/// Returns null for an unreached dest; otherwise it lists positions from dest back to the seed
	/// node at startPos.
	/// </summary>
	public List<Vector3> getPath(Vector3 dest)
	{
		
		
		HexaTileAreaNode node = null;
		foreach(HexaTileAreaNode test in allowedTiles)
		{
			
			if(test.position == dest)
			{
				node = test;
				break;
			}
		}
		
		if(node == null)
		{
			
			return null;
		}
		
		List<Vector3> path = new List<Vector3>();
		
		bool haveParent = true;
		
		
		HexaTileAreaNode currentNode = node;
		while(haveParent)
		{
			
			path.Add(currentNode.position);
			if(currentNode.parent == null)
			{
				haveParent = false;
				
				break;
			}else{
				currentNode = currentNode.parent;
			}
		};
		
		
		return path;
	}
	
	private bool containsTileAreaNode(List<HexaTileAreaNode> nodes, HexaTileAreaNode dest )
	{
		foreach(HexaTileAreaNode node in nodes)
		{
			if(node.position == dest.position )
			{
				return true;
			}
		}
		return false;
	}
	
	
}
