/*
 * Positions a battle node on the hex grid. teleport moves it to the view-port point of a tile,
 * shifted by the battle map offset, and records the tile. updateZSorting sets the node's depth
 * from the last tile its footprint covers.
 */
using UnityEngine;

public class HexaBattleNode : HexaNode {


	#region implemented abstract members of HexaNode

	public override void teleport ( Vector3 dest)
	{
		Vector3 viewPortPos = HexaTransform.tileToViewPort(dest) + Singleton<BattleData>.Instance.offsetMapPosition;
		transform.position = viewPortPos;
		
		updateTileCoord(dest);
	}

	public override void updateZSorting()
	{
		if(!overrideZSorting)
		{
			tileZCoord.x = tileSize.x;
			tileZCoord.y = tileSize.y;
		}

		Vector3 tmpTileCoord = tileCoord + Singleton<BattleData>.Instance.offsetMap;

		// An odd row offset shifts the hex stagger, so even shifted rows gain one column before
		// depth is looked up.
		if(Singleton<BattleData>.Instance.offsetMap.y % 2 == 1 && tmpTileCoord.y % 2 == 0)
		{
			tmpTileCoord.x += 1;
		}

		Vector3 coordToCheckDepth = new Vector3(tmpTileCoord.x+tileZCoord.x-1, tmpTileCoord.y+tileZCoord.y-1, 0);

		Vector3 viewPortPos = HexaTransform.tileToViewPort(coordToCheckDepth);
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zPos + viewPortPos.z);
	}

	#endregion


}
