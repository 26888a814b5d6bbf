/*
 * Static helpers for a hexagonal grid whose rows alternate: odd-y rows are drawn shifted right by
 * HexaConfig.offset.x (see tileToViewPort), so diagonal neighbours depend on row parity. They turn
 * a tile position and a direction into the adjacent position, step repeatedly, invert a direction
 * and sort an angle into one of six directions. A second group computes the positions of
 * neighbouring tilesets, spaced by WorldConfig.areaSize. getNeighboorHexaTile and getOutlineTiles
 * join these with the WorldMap, TileStore and HexaTileArea lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaTool {
	public enum neighboorRooms
	{
		Top, TopLeft, TopRight, Bottom, BottomLeft, BottomRight
	}

	public enum neighboorPos
	{
		Right, TopLeft, TopRight, Left, BottomLeft, BottomRight
	}

	public HexaTool () {}

	/// <summary>
	/// Return neighboor pos of given pos, from any position
	/// </summary>
	public static Vector3 getNeighboorPos (HexaTool.neighboorPos position, Vector3 hPos) {
		// Right and Left ignore parity; diagonals pick an x offset by row parity. Example: from
		// (3,4), an even row, TopLeft gives (2,5) and TopRight (3,5); from (3,5), an odd row,
		// TopLeft gives (3,6) and TopRight (4,6). The result's z is always 0, whatever hPos.z was.
		switch (position) {
			case neighboorPos.Right:
				return new Vector3 (hPos.x + 1, hPos.y);
			case neighboorPos.Left:
				return new Vector3 (hPos.x - 1, hPos.y);
			case neighboorPos.TopLeft:
				// In C# a negative odd float gives -1 here, so negative odd rows also take the odd
				// branch.
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x, hPos.y + 1);
				} else {
					return new Vector3 (hPos.x - 1, hPos.y + 1);
				}
			case neighboorPos.TopRight:
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x + 1, hPos.y + 1);
				} else {
					return new Vector3 (hPos.x, hPos.y + 1);
				}
			case neighboorPos.BottomLeft:
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x, hPos.y - 1);
				} else {
					return new Vector3 (hPos.x - 1, hPos.y - 1);
				}
			case neighboorPos.BottomRight:
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x + 1, hPos.y - 1);
				} else {
					return new Vector3 (hPos.x, hPos.y - 1);
				}
			// Only values outside the six declared members get here, and they map to Vector3.zero.
			default:
				return Vector3.zero;
		}
	}

	/// <summary>
	/// Return Neighboor tileset coords from a tileset pos
	/// </summary>
	public static Vector3 getNeighboorTilesetCoords (HexaTool.neighboorRooms position, Vector3 hPos) {
		// Unlike getNeighboorPos, parity is taken on x (columns), and Top/Bottom move straight
		// along y. Example: from (2,5), TopLeft gives (1,6); from (3,5), TopLeft gives (2,5).
		switch (position) {
			case neighboorRooms.Bottom:
				return new Vector3 (hPos.x, hPos.y - 1);
			case neighboorRooms.Top:
				return new Vector3 (hPos.x, hPos.y + 1);
			case neighboorRooms.BottomLeft:
				if ((hPos.x % 2) != 0) {
					return new Vector3 (hPos.x - 1, hPos.y - 1);
				} else {
					return new Vector3 (hPos.x - 1, hPos.y);
				}
			case neighboorRooms.BottomRight:
				if ((hPos.x % 2) != 0) {
					return new Vector3 (hPos.x + 1, hPos.y - 1);
				} else {
					return new Vector3 (hPos.x + 1, hPos.y);
				}
			case neighboorRooms.TopLeft:
				if ((hPos.x % 2) != 0) {
					return new Vector3 (hPos.x - 1, hPos.y);
				} else {
					return new Vector3 (hPos.x - 1, hPos.y + 1);
				}
			case neighboorRooms.TopRight:
				if ((hPos.x % 2) != 0) {
					return new Vector3 (hPos.x + 1, hPos.y);
				} else {
					return new Vector3 (hPos.x + 1, hPos.y + 1);
				}
			default:
				return Vector3.zero;
		}
	}

	/// <summary>
	/// Return Neighboor tileset pos from a tileset pos
	/// </summary>
	public static Vector3 getNeighboorTilesetPos (HexaTool.neighboorRooms position, Vector3 hPos) {
		// The spacing between tilesets comes from WorldConfig.areaSize; callers cannot pass their
		// own, as the three-argument overload is private.
		int distance = WorldConfig.areaSize;
		return getNeighboorTilesetPos(position, hPos, distance);
	}

	/// <summary>
	/// Return Neighboor tileset pos from a tileset pos with a distance
	/// </summary>
	private static Vector3 getNeighboorTilesetPos (HexaTool.neighboorRooms position, Vector3 hPos, int distance) {
		// Each case moves about 2*distance along the axis of its direction, with row parity, and
		// for some directions distance parity, choosing Floor or Ceil of distance/2. Example:
		// distance 2 and hPos (10,4), an even row: Top gives (10,9) and TopRight gives (10+4-1+1,
		// 6) = (14,6).
		switch (position) {
			case neighboorRooms.Bottom:
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x, hPos.y - 1 - (2 * distance));
				} else {
					return new Vector3 (hPos.x - 1, hPos.y - 1 - (2 * distance));
				}
			case neighboorRooms.Top:
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x + 1, hPos.y + 1 + (2 * distance));
				} else {
					return new Vector3 (hPos.x, hPos.y + 1 + (2 * distance));
				}
			case neighboorRooms.TopRight:
				if ((hPos.y % 2) != 0) {
					// With distance 3, Floor(1.5)=1 gives x+6 on an odd row, while Ceil(1.5)=2
					// gives x+5 on an even row; y moves by 3 in both.
					return new Vector3 (hPos.x + (2 * distance) - Mathf.FloorToInt(distance/2f) + 1, hPos.y + distance);
				} else {
					return new Vector3 (hPos.x + (2 * distance) - Mathf.CeilToInt(distance/2f) + 1, hPos.y + distance);
				}
			case neighboorRooms.BottomLeft:
				if ((hPos.y % 2) != 0) {
					if (distance % 2 != 0) {
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f) - 1, hPos.y - distance);
					}else{
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f) - 1, hPos.y - distance);
					}
				} else {
					if (distance % 2 != 0) {
						return new Vector3 (hPos.x - (2 * distance) + Mathf.FloorToInt(distance/2f) - 1, hPos.y - distance);
					} else {
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f) - 1, hPos.y - distance);
					}
				}
			case neighboorRooms.TopLeft:
				if ((hPos.y % 2) != 0) {
					if (distance % 2 != 0) {
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f) - 1, hPos.y + distance + 1);
					}else{
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f), hPos.y + distance + 1);
					}
				} else {
					if (distance % 2 != 0) {
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f) - 1, hPos.y + distance + 1);
					} else {
						return new Vector3 (hPos.x - (2 * distance) + Mathf.CeilToInt(distance/2f) - 1, hPos.y + distance + 1);
					}
				}
			case neighboorRooms.BottomRight:
				if ((hPos.y % 2) != 0) {
					return new Vector3 (hPos.x + (2 * distance) - Mathf.CeilToInt(distance/2f) + 1, hPos.y - distance - 1);
				} else {
					return new Vector3 (hPos.x + (2 * distance) - Mathf.FloorToInt(distance/2f), hPos.y - distance - 1);
				}
			default:
				return Vector3.zero;
		}
	}

	/// <summary>
	/// Return Neighboor tile from a tile
	/// </summary>
	public static HexaTile getNeighboorHexaTile (HexaTool.neighboorPos position, HexaTile hTile) {
		// hTile must not be null, as its position is read. Null is returned for positions off the
		// map before TileStore is asked, so callers such as HexaTileRoadArea.refresh must test for
		// null.
		Vector3 tilePos = HexaTool.getNeighboorPos (position, hTile.position);
		if (!WorldMap.GetInstance().inMap(tilePos)) {
			return null;
		} else {
			return TileStore.GetInstance().getHexaTileByCoords(tilePos);
		}
	}

	/// <summary>
	/// Return Neighboor pos at a distance in a direction
	/// </summary>
	public static Vector3 getNeighboorPosition (HexaTool.neighboorPos direction, Vector3 start, int distance = 1) {
		// The first step happens outside the loop, so distance 0 or a negative distance still
		// moves one tile. Distance 3 gives one call plus two loop passes, three steps in all.
		Vector3 tilePos = HexaTool.getNeighboorPos (direction, start);
		for (int i = 0; i < distance-1; i++) {
			tilePos = HexaTool.getNeighboorPos (direction, tilePos);
		}

		return tilePos;
	}

	/// <summary>
	/// Return Neighboor position outside of area
	/// </summary>
	public static List<Vector3> getOutlineTiles(List<Vector3> area) {
		return getOutlineTiles(area, 1);
	}

	/// <summary>
	/// Each position in area gets its own HexaTileArea of the given range. checkInMap is false so
	/// that outline positions outside the map are kept. Duplicates are not removed: a position next
	/// to two area tiles is added twice. area.Contains is a linear search, so the cost grows with
	/// area size times area size.
	/// </summary>
	public static List<Vector3> getOutlineTiles(List<Vector3> area, int range) {
		List<Vector3> outside = new List<Vector3>();
		foreach (Vector3 pos in area) {
			HexaTileArea hArea = new HexaTileArea();
			hArea.startPos = pos;
			hArea.areaRange = range;
			hArea.checkInMap = false;
			hArea.refresh(true);

			foreach (HexaTileAreaNode node in hArea.allowedTiles) {
				// Positions that belong to the area itself are left out.
				if (area.Contains(node.position)) {

				}
				else {
					outside.Add(node.position);
				}
			}
		}

		return outside;
	}
	/// <summary>
	/// Return direction inverted
	/// </summary>
	public static HexaTool.neighboorPos getInvertDirection (HexaTool.neighboorPos dir) {
		// Each direction maps to its opposite. HexaTileRoadArea stores this on a node so
		// getProxTiles can skip the road edge it arrived by.
		switch (dir) {
			case neighboorPos.BottomLeft :
				return neighboorPos.TopRight;
			case neighboorPos.Left :
				return neighboorPos.Right;
			case neighboorPos.TopLeft :
				return neighboorPos.BottomRight;
			case neighboorPos.TopRight :
				return neighboorPos.BottomLeft;
			case neighboorPos.Right :
				return neighboorPos.Left;
			case neighboorPos.BottomRight :
				return neighboorPos.TopLeft;
			default :
				return neighboorPos.TopLeft;
		}
	}

	/// <summary>
	/// Get direction between two tile coords
	/// </summary>
	public static HexaTool.neighboorPos getDirection (Vector3 start, Vector3 end) {
		// Both tiles go through tileToViewPort so the odd-row shift is counted before the angle is
		// measured against +x.
		Vector3 sHexa = HexaTransform.tileToViewPort(start);
		Vector3 eHexa = HexaTransform.tileToViewPort(end);

		Vector3 heading = eHexa - sHexa;

		Vector3 toVector = new Vector3(1, 0);
		
		float angle = Vector3.Angle(heading, toVector);
		// Vector3.Angle does not handle vertical direction, check y pos to correct it
		if (eHexa.y < sHexa.y) {
			angle = angle * (-1);
		}

		// The sectors are uneven: Right takes (-30,50], TopRight (50,90], TopLeft (90,140],
		// BottomRight (-90,-30], BottomLeft (-140,-90], and everything else, such as 180 or -150,
		// falls to Left. Example: an end straight above gives 90, which is TopRight.
		if (angle > -30 && angle <= 50) {
			return HexaTool.neighboorPos.Right;
		}else if (angle > 50 && angle <= 90) {
			return HexaTool.neighboorPos.TopRight;
		}else if (angle > 90 && angle <= 140) {
			return HexaTool.neighboorPos.TopLeft;
		}else if (angle > -90 && angle <= -30	) {
			return HexaTool.neighboorPos.BottomRight;
		}else if (angle > -140 && angle <= -90) {
			return HexaTool.neighboorPos.BottomLeft;
		}else {
			return HexaTool.neighboorPos.Left;
		}
	}

	/// <summary>
	/// Get nearest direction from a start by given angle
	/// </summary>
	public static HexaTool.neighboorPos getNearDirectionByAngle(Vector3 start, float angle) {
		// Expects degrees signed as in getDirection, positive above the horizontal, and uses the
		// same sector limits.
		if (angle > -30 && angle <= 50) {
			return HexaTool.neighboorPos.Right;
		}else if (angle > 50 && angle <= 90) {
			return HexaTool.neighboorPos.TopRight;
		}else if (angle > 90 && angle <= 140) {
			return HexaTool.neighboorPos.TopLeft;
		}else if (angle > -90 && angle <= -30	) {
			return HexaTool.neighboorPos.BottomRight;
		}else if (angle > -140 && angle <= -90) {
			return HexaTool.neighboorPos.BottomLeft;
		}else {
			return HexaTool.neighboorPos.Left;
		}
	}
}
