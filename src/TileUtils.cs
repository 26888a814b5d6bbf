/*
 * Static tile queries for the battle map. Terrain tests read the BattleData mapWalkable grid after
 * a tileIsInMap bounds check, while the tileIs* pair and getObjectsAtTile look at realMapSize and
 * the footprints of dynamic sprites. Direction helpers convert between HexaConfig.direction,
 * HexaTool neighbour offsets and view-port angles. getAggroTile combines these helpers to list the
 * tiles a unit threatens, and tileIsNextTo reuses a one-ring TileArea flood to test adjacency.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileUtils : MonoBehaviour {

	/// <summary>
	/// A sprite matches when tile lies in the rectangle from tileCoord to tileCoord + tileSize - 1
	/// on both axes. For example, tileCoord (2,3) with size (2,1) covers (2,3) and (3,3).
	/// </summary>
	public static List<HexaBattleSprite> getObjectsAtTile(Vector3 tile)
	{
		var _output = new List<HexaBattleSprite>();

		foreach(HexaBattleSprite sprite in Singleton<BattleData>.Instance.dynamicSprites)
		{
			if(tile.x >= sprite.tileCoord.x && tile.x <= sprite.tileCoord.x + sprite.tileSize.x - 1 &&  tile.y >= sprite.tileCoord.y && tile.y <= sprite.tileCoord.y + sprite.tileSize.y - 1)
			{
				_output.Add(sprite);
			}
		}

		return _output;
	}

	/// <summary>
	/// Scans every tile of the rectangle and merges the hits without duplicates. Components are
	/// truncated to int, and a size of 0 on either axis gives an empty list.
	/// </summary>
	public static List<HexaBattleSprite> getObjectsWithArea(Vector3 tile, Vector3 size)
	{
		var _output = new List<HexaBattleSprite>();

		for(int i = (int)tile.x; i <= (int)tile.x + (int)size.x - 1; i++)
		{
			for(int j = (int)tile.y; j <= (int)tile.y + (int)size.y - 1; j++)
			{
				var sprites = getObjectsAtTile(new Vector3(i, j, 0));

				foreach(var sprite in sprites)
				{
					if(!_output.Contains(sprite))
						_output.Add(sprite);
				}
			}
		}

		return _output;
	}

	/// <summary>
	/// Only Walkable tiles count as walkable. Anything off the map is not walkable.
	/// </summary>
	public static bool isWalkable(Vector3 tile)
	{
		if(!tileIsInMap(tile))
			return false;

		// Off-map tiles return before the grid is indexed; in-map coordinates are truncated to int
		// for the lookup.
		if(Singleton<BattleData>.Instance.mapWalkable[(int)tile.x,(int)tile.y] != BattleMap.TypeTileMap.Walkable)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Deco and Hole both count; off-map tiles are not deco.
	/// </summary>
	public static bool isDeco(Vector3 tile)
	{
		if(!tileIsInMap(tile))
			return false;

		if(Singleton<BattleData>.Instance.mapWalkable[(int)tile.x,(int)tile.y] == BattleMap.TypeTileMap.Deco || Singleton<BattleData>.Instance.mapWalkable[(int)tile.x,(int)tile.y] == BattleMap.TypeTileMap.Hole)
		{
			return true;
		}
		
		
		return false;
	}

	/// <summary>
	/// Off the map counts as an obstacle here, whereas isWalkable and isDeco return false there; on
	/// the map only the Obstacle type counts.
	/// </summary>
	public static bool isObstacle(Vector3 tile)
	{
		if(!tileIsInMap(tile))
			return true;

		if(Singleton<BattleData>.Instance.mapWalkable[(int)tile.x,(int)tile.y] == BattleMap.TypeTileMap.Obstacle)
		{
			return true;
		}
				
		return false;
	}


	/// <summary>
	/// True both for coordinates outside mapSize and for in-map tiles typed OutOfMap.
	/// </summary>
	public static bool isOutOfLimit(Vector3 tile)
	{
		if(!tileIsInMap(tile))
			return true;

		if(Singleton<BattleData>.Instance.mapWalkable[(int)tile.x,(int)tile.y] == BattleMap.TypeTileMap.OutOfMap)
		{
			return true;
		}
				
		return false;
	}

	/// <summary>
	/// Bounds are half-open: with mapSize (10,8), (9,7) is inside and (10,7) is outside.
	/// </summary>
	public static bool tileIsInMap(Vector3 tile)
	{
		if(tile.x < Singleton<BattleData>.Instance.mapSize.x && tile.y < Singleton<BattleData>.Instance.mapSize.y && tile.x >= 0 && tile.y >= 0)
			return true;

		return false;
	}

	/// <summary>
	/// Checks only bounds against realMapSize, inclusive at the top: with realMapSize.x 10, x = 10
	/// is not an obstacle but 11 is.
	/// </summary>
	public static bool tileIsObstacle(Vector3 tile)
	{
		if(tile.x < 0 || tile.y < 0 || tile.x > Singleton<BattleData>.Instance.realMapSize.x || tile.y > Singleton<BattleData>.Instance.realMapSize.y)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Uses the same inclusive realMapSize bounds, then fails if any covering dynamic sprite is not
	/// walkable; the mapWalkable grid is not read.
	/// </summary>
	public static bool tileIsWalkable(Vector3 tile)
	{
		if(tile.x < 0 || tile.y < 0 || tile.x > Singleton<BattleData>.Instance.realMapSize.x || tile.y > Singleton<BattleData>.Instance.realMapSize.y)
		{
			return false;
		}

		var sprites = getObjectsAtTile(tile);

		foreach(HexaBattleSprite s in sprites)
		{
			if(!s.walkable)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Vector3.Angle gives the unsigned angle between the view-port travel and +x, which is negated
	/// when the end is lower. That yields a signed angle from -180 to 180, split into sectors:
	/// (-30,50] Right, (50,90] TopRight, (90,140] TopLeft, (-90,-30] BottomRight, (-140,-90]
	/// BottomLeft, and anything else Left. For example, a travel of (1,1,0) is 45 degrees, so
	/// Right. Equal tiles give angle 0, so Right.
	/// </summary>
	public static HexaConfig.direction getDirection(Vector3 start, Vector3 end)
	{
		var startPosOrigin = HexaTransform.tileToViewPort(start);
		var endPosOrigin = HexaTransform.tileToViewPort(end);
		
		var travelDir = endPosOrigin - startPosOrigin;
		var dirToCompare = Vector3.right;
		
		float travelAngle = Vector3.Angle(travelDir, dirToCompare);
		
		if(endPosOrigin.y < startPosOrigin.y)
			travelAngle *= -1;
		
		if(travelAngle > -30 && travelAngle <= 50)
		{
			return HexaConfig.direction.Right;
		}
		else if(travelAngle > 50 && travelAngle <= 90)
		{
			return HexaConfig.direction.TopRight;
		}
		else if(travelAngle > 90 && travelAngle <= 140)
		{
			return HexaConfig.direction.TopLeft;
		} 
		else if(travelAngle <= -30 && travelAngle > -90)
		{
			return HexaConfig.direction.BottomRight;
		} 
		else if(travelAngle <= -90 && travelAngle > -140)
		{
			return HexaConfig.direction.BottomLeft;
		}
		else
		{
			return HexaConfig.direction.Left;
		}
	}

	/// <summary>
	/// Return the next tile in the direction
	/// </summary>
	/// <returns>The tile direction.</returns>
	/// <param name="start">Start.</param>
	/// <param name="direction">Direction.</param>
	public static Vector3 getTileDirection(Vector3 start, HexaConfig.direction direction)
	{
		// Any direction getNeighboorPos does not map falls back to BottomLeft.
		var neighboorPos = getNeighboorPos(direction);
		return HexaTool.getNeighboorPos(neighboorPos, start);
	}

	/// <summary>
	/// Return all tiles in which unit is aggro regarding its direction
	/// </summary>
	/// <returns>The aggro tile.</returns>
	/// <param name="unit">Unit.</param>
	public static List<Vector3> getAggroTile(HexaBattleUnit unit)
	{
		var _outputTiles = new List<Vector3>();
		var _unitTile = unit.tileCoord;
		var _unitDirection = unit.direction;
		UnitSetup.AGGRO_TYPE _unitAggroType = unit.units.setup.aggroType;


		// NONE gives an empty list; ALL gives the six listed neighbours.
		if(_unitAggroType == UnitSetup.AGGRO_TYPE.NONE)
			return _outputTiles;

		if(_unitAggroType == UnitSetup.AGGRO_TYPE.ALL)
		{
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomLeft));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Left));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomRight));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopRight));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Right));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopLeft));
			return _outputTiles;
		}

		if(_unitAggroType == UnitSetup.AGGRO_TYPE.ALL_WITHOUT_BACK)
		{
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomLeft));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Left));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomRight));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopRight));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Right));
			_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopLeft));

			// List.Remove drops the first equal Vector3, which is the neighbour opposite the
			// unit's facing; facing Right removes the Left tile.
			_outputTiles.Remove(getTileDirection(_unitTile, getOppositeDirection(_unitDirection)));
			return _outputTiles;
		}
		
		
		// FRONT and FRONT_BEHIND fall through to the shared return; any aggro type not listed
		// yields an empty list.
		if(_unitAggroType == UnitSetup.AGGRO_TYPE.FRONT)
		{
			_outputTiles.Add(getTileDirection(_unitTile, _unitDirection));
		}
		
		// The front tile plus the two directions flanking it around the hex; an unlisted facing
		// adds nothing.
		if(_unitAggroType == UnitSetup.AGGRO_TYPE.FRONT_ADJACENT)
		{
			if(_unitDirection == HexaConfig.direction.BottomLeft)
			{
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomLeft));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Left));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomRight));
			}
			else if(_unitDirection == HexaConfig.direction.BottomRight)
			{
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomRight));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomLeft));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Right));
			}
			else if(_unitDirection == HexaConfig.direction.Right)
			{
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Right));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopRight));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomRight));
			}
			else if(_unitDirection == HexaConfig.direction.TopRight)
			{
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopRight));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Right));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopLeft));
			}
			else if(_unitDirection == HexaConfig.direction.TopLeft)
			{
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopLeft));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopRight));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Left));
			}
			else if(_unitDirection == HexaConfig.direction.Left)
			{
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.Left));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.TopLeft));
				_outputTiles.Add(getTileDirection(_unitTile, HexaConfig.direction.BottomLeft));
			}
		} else if(_unitAggroType == UnitSetup.AGGRO_TYPE.FRONT_BEHIND)
		{
			_outputTiles.Add(getTileDirection(_unitTile, _unitDirection));
			_outputTiles.Add(getTileDirection(_unitTile, getOppositeDirection(_unitDirection)));
		}

		return _outputTiles;
	}

	/// <summary>
	/// Pairs each direction with the one across the hex; any other value maps to TopLeft.
	/// </summary>
	public static HexaConfig.direction getOppositeDirection(HexaConfig.direction direction) 
	{

		if(direction == HexaConfig.direction.BottomRight)
		{
			return HexaConfig.direction.TopLeft;
		}

		if(direction == HexaConfig.direction.BottomLeft)
		{
			return HexaConfig.direction.TopRight;
		}

		if(direction == HexaConfig.direction.Left)
		{
			return HexaConfig.direction.Right;
		}

		if(direction == HexaConfig.direction.Right)
		{
			return HexaConfig.direction.Left;
		}

		if(direction == HexaConfig.direction.TopLeft)
		{
			return HexaConfig.direction.BottomRight;
		}			

		if(direction == HexaConfig.direction.TopRight)
		{
			return HexaConfig.direction.BottomLeft;
		}

		return HexaConfig.direction.TopLeft;
	}

	/// <summary>
	/// Maps by name; BottomLeft and any unlisted value give neighboorPos.BottomLeft.
	/// </summary>
	public static HexaTool.neighboorPos getNeighboorPos(HexaConfig.direction direction)
	{
		HexaTool.neighboorPos pos = HexaTool.neighboorPos.BottomLeft;

		if(direction == HexaConfig.direction.BottomRight)
		{
			pos = HexaTool.neighboorPos.BottomRight;
		}
		else if(direction == HexaConfig.direction.Left)
		{
			pos = HexaTool.neighboorPos.Left;
		}	
		else if(direction == HexaConfig.direction.Right)
		{
			pos = HexaTool.neighboorPos.Right;
		}		
		else if(direction == HexaConfig.direction.TopLeft)
		{
			pos = HexaTool.neighboorPos.TopLeft;
		}
		else if(direction == HexaConfig.direction.TopRight)
		{
			pos = HexaTool.neighboorPos.TopRight;
		}

		return pos;
	}

	/// <summary>
	/// A range-1 flood with default filters tests pure hex adjacency. A tile is never next to
	/// itself, because the flood skips its start.
	/// </summary>
	public static bool tileIsNextTo(Vector3 tile1, Vector3 tile2)
	{
		var area = new TileArea();
		area.areaRange = 1;
		area.startTile = tile1;
		area.refresh();
		
		foreach(var tile in area.allowedTiles)
		{
			if(tile.position == tile2)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Euclidean distance between view-port positions, not a hex step count; it includes any z
	/// difference that tileToViewPort returns.
	/// </summary>
	public static float getDistance(Vector3 tile1, Vector3 tile2)
	{
		return Vector3.Distance(HexaTransform.tileToViewPort(tile1), HexaTransform.tileToViewPort(tile2));
	}
}
