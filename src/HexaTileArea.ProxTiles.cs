using UnityEngine;
using System.Collections.Generic;

public partial class HexaTileArea
{
	/// <summary>
	/// Builds fresh neighbour nodes of node, one per HexaTool.neighboorPos direction, each storing
	/// the direction it was reached by. With checkInMap, positions outside the world map are left
	/// out; with randomDirection, the directions come in a random order. The caller sets parents
	/// and filters.
	/// </summary>
	List<HexaTileAreaNode> getProxTiles(HexaTileAreaNode node)
	{
		List<HexaTileAreaNode> proxTiles = new List<HexaTileAreaNode>();
		
		List<HexaTool.neighboorPos> directions = new List<HexaTool.neighboorPos>((HexaTool.neighboorPos[])System.Enum.GetValues(typeof(HexaTool.neighboorPos)));
		if(randomDirection)
		{
			directions.Shuffle();
		}
		
		foreach(HexaTool.neighboorPos direction in directions)
		{
			Vector3 proxTilePos = HexaTool.getNeighboorPos(direction, node.position);
			
			if(checkInMap && !WorldMap.GetInstance().inMap(proxTilePos)) continue;
			
			HexaTileAreaNode proxTile = new HexaTileAreaNode(proxTilePos);
			proxTile.neighboorPos = direction;
			proxTiles.Add(proxTile);
		}
		
		return proxTiles;
	}
}
