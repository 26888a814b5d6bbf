/*
 * Builds the set of tiles reachable from startTile within areaRange steps with a breadth-first
 * flood over neighbouring HexaTile objects, then rebuilds routes from it. refresh seeds the search
 * with a start node of range 0. getTileAround expands one ring per recursive call, taking
 * neighbours from getProxTiles that lie inside the world map and have a tile in TileStore, and
 * stores each new node with its parent. getPath follows those parent links from a destination back
 * to the seed. refresh never clears allowedTiles, so reset must run before a new search.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaAreaNode
{
		public HexaTile tile;

		public int range;

		private HexaAreaNode _parent;

		public HexaAreaNode child;
		
		
		public HexaAreaNode(HexaTile _tile)
		{
			tile = _tile;
		}

		/// <summary>
		/// The setter also makes this node the parent's child, so a parent keeps only the last node
		/// assigned to it, and assigning null throws.
		/// </summary>
		public HexaAreaNode parent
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

public class HexaArea
{

	public HexaTile startTile;
	public int areaRange;
	
	public List<HexaAreaNode> allowedTiles = new List<HexaAreaNode>();
	public List<Vector3> path = new List<Vector3>();
	
	public HexaArea()
	{

	}

	public void reset()
	{
		allowedTiles.Clear();
	}


	public void refresh()
	{
		List<HexaAreaNode> tiles = new List<HexaAreaNode>();
		tiles.Add(new HexaAreaNode(startTile));
		refresh(tiles);

	}
	
	public void refresh( List<HexaAreaNode> tiles)
	{
		getTileAround(tiles);
	
	}

	public void getTileAround(List<HexaAreaNode> tiles)
	{
		List<HexaAreaNode> newNode = new List<HexaAreaNode>();
		foreach(HexaAreaNode node in tiles)
		{
			List<HexaAreaNode> proxTiles = getProxTiles(node);
			foreach(HexaAreaNode proxTile in proxTiles)
			{


				// The link is made before the filters, but only nodes that pass them are stored
				// and later walked by getPath.
				proxTile.parent = node;
				if(proxTile.tile == startTile) continue;
				// Nodes already at areaRange do not expand; with areaRange 2 the flood stops after
				// the ring at range 2.
				if( node.range == areaRange )continue;
				if(containsHexaAreaNode(allowedTiles,proxTile)) continue;
				if(containsHexaAreaNode(newNode,proxTile)) continue;


				proxTile.range = node.range+1;
				newNode.Add(proxTile);
				allowedTiles.Add(proxTile);
			}
		}

		// Each call handles one ring, and recursion ends once a ring adds nothing new.
		if(newNode.Count>0)
		{
			getTileAround(newNode);
		}
	}


	/// <summary>
	/// Returns null when dest is not in allowedTiles, which includes startTile since it is never
	/// stored; otherwise it lists positions from dest back to the seed node at startTile.
	/// </summary>
	public List<Vector3> getPath(Vector3 dest)
	{
		
		
		HexaAreaNode node = null;
		foreach(HexaAreaNode test in allowedTiles)
		{
			
			if(test.tile.position == dest)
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
		
		
		HexaAreaNode currentNode = node;
		while(haveParent)
		{
			
			path.Add(currentNode.tile.position);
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

	private bool containsHexaAreaNode(List<HexaAreaNode> nodes, HexaAreaNode dest )
	{
		foreach(HexaAreaNode node in nodes)
		{
			// Duplicates are judged by tile, because every neighbour lookup creates fresh nodes.
			if(node.tile == dest.tile)
			{
				return true;
			}
		}
		return false;
	}

	List<HexaAreaNode> getProxTiles(HexaAreaNode node)
	{
		List<HexaAreaNode> proxTiles = new List<HexaAreaNode>();
		
		
		// Neighbours are tried in the declaration order of HexaTool.neighboorPos.
		System.Array values = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
		foreach( HexaTool.neighboorPos randomDir in values)
		{
			
			
			
			Vector3 proxTilePos = HexaTool.getNeighboorPos(randomDir,node.tile.position);
			
			if(!WorldMap.GetInstance().inMap(proxTilePos)) continue;
			
			HexaTile proxTile = TileStore.GetInstance().getHexaTileByCoords(proxTilePos);
			if(proxTile == null) continue;
			HexaAreaNode test = new HexaAreaNode (proxTile);		
			proxTiles.Add(test);
		}
		
		return proxTiles;
	}

}
