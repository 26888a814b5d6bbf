/*
 * Builds roads between tiles and walks along existing ones. paintRoad links two tiles once, gets a
 * path from TileStore and turns each path tile into road. For each tile it records the directions
 * toward its path neighbours in roadNeighboors and a sprite name in roadNames, built from a
 * floor-type prefix and direction labels. getPathPositions does a breadth-first walk along
 * roadNeighboors up to a range, using static fields, so one walk must finish before another
 * starts.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Road manager.
/// </summary>
public class RoadManager : MonoBehaviour
{
	public RoadManager ()
	{
	}

	
	/// <summary>
	/// Ring counter and limit of the current walk, both reset by getPathPositions.
	/// </summary>
	private static int currentRange = 0;
	private static int rangeMax = 0;
	/// <summary>
	/// Every tile reached in the current walk, mapped to the direction pointing back where it came
	/// from. It also serves as the visited set.
	/// </summary>
	private static Dictionary<Vector3, HexaTool.neighboorPos> pathRoads = new Dictionary<Vector3, HexaTool.neighboorPos> ();

	/// <summary>
	/// Paints the road between tileFrom and tileTo.
	/// </summary>
	/// <param name="tileFrom">Tile from.</param>
	/// <param name="tileTo">Tile to.</param>
	public static List<Vector3> paintRoad (HexaTile tileFrom, HexaTile tileTo)
	{
		return paintRoad (tileFrom, tileTo, false);
	}
	/// <summary>
	/// Returns null without painting if the tiles are already linked in either direction. Otherwise
	/// the link is stored on both tiles first, so later calls for the same pair skip.
	/// </summary>
	public static List<Vector3> paintRoad (HexaTile tileFrom, HexaTile tileTo, bool displayRoad)
	{
		if (tileTo.connectedPathTile.Contains (tileFrom.position)) {
			return null;
		}
		if (tileFrom.connectedPathTile.Contains (tileTo.position)) {
			return null;
		}
		
		tileFrom.connectedPathTile.Add (tileTo.position);
		tileTo.connectedPathTile.Add (tileFrom.position);
				
		Vector3 posStartTile, posEndTile;
		posStartTile = tileFrom.position;
		posEndTile = tileTo.position;
		List<Vector3> path = TileStore.GetInstance ().getPath (posStartTile, posEndTile);
		
		paintRoad (path, displayRoad);
		
		return path;
	}
	protected static void paintRoad (List<Vector3> path)
	{
		paintRoad (path, false);	
	}
	
	protected static void paintRoad (List<Vector3> path, bool displayRoad)
	{
		HexaTile nextTile;
		HexaTile precTile;
		
		HexaTool.neighboorPos neighboorPosNext = HexaTool.neighboorPos.Left;
		HexaTool.neighboorPos neighboorPosPrec = HexaTool.neighboorPos.Left;
		
		int indexPrec = 0;
		int indexNext = 0;
		int indexCurrent = 0;
		
		// The first and last tiles get a one-direction name such as "road-r", and middle tiles get
		// a two-direction name. A one-tile path paints nothing. A tile whose previous or next tile
		// lookup returns null gets no name.
		foreach (Vector3 hextilePos in path) {			
			indexPrec = indexCurrent - 1 ;
			indexNext = indexCurrent + 1;
			indexCurrent = indexCurrent + 1;
			if (indexPrec < 0 && indexNext >= path.Count) {
				continue;
			}
			// Only the tile returned by createRoad is used afterwards.
			HexaTile tile = TileStore.GetInstance ().createTile (hextilePos);
			tile = TileStore.GetInstance ().createRoad (hextilePos);
			bool isNewInstance = true;
			if (indexPrec >= 0) {
				precTile = TileStore.GetInstance ().getHexaTileByCoords (path [indexPrec]);
				if (precTile == null) {
					continue;
				}
				neighboorPosPrec = getNeighboorPos (tile, precTile);
				if (tile.roadNeighboors.Contains (neighboorPosPrec) == false)
					tile.roadNeighboors.Add (neighboorPosPrec);
								
				if (indexNext >= path.Count) {
					if (isNewInstance == false) {
						continue;	
					}
					if (tile.roadNames.Contains (getRoad (neighboorPosPrec)) == false)
						tile.roadNames.Add (getRoad (neighboorPosPrec));
					continue;
				}
			}
			if (indexNext < path.Count) {
				nextTile = TileStore.GetInstance ().getHexaTileByCoords (path [indexNext]);
				if (nextTile == null) {
					continue;
				}
				neighboorPosNext = getNeighboorPos (tile, nextTile);
				if (tile.roadNeighboors.Contains (neighboorPosNext) == false)
					tile.roadNeighboors.Add (neighboorPosNext);
				
				if (indexPrec < 0) {
					if (isNewInstance == false) {
						continue;	
					}
					if (tile.roadNames.Contains (getRoad (neighboorPosNext)) == false)
						tile.roadNames.Add (getRoad (neighboorPosNext));
					continue;
				}
			}
			if (isNewInstance == false) {
				continue;	
			}
			// Example: previous tile to the left and next to the top right gives "road-l-tr" on a
			// default floor.
			tile.roadNames.Add (getRoad (neighboorPosPrec, neighboorPosNext));
		}
		
	}
	
	public static string getRoad (HexaTool.neighboorPos neighboorPos)
	{
		return getPrefix () + getRoadLabel (neighboorPos);
	}
	
	public static string getRoad (HexaTool.neighboorPos neighboorPosFrom, HexaTool.neighboorPos neighboorPosTo)
	{
		return getPathName (getPrefix (), neighboorPosFrom, neighboorPosTo);
	}

	public static string getPrefix ()
	{
		GameConfig.FloorType type = WorldFloorStore.GetInstance ().getFloorCurrentType ();
		string prefixStr = string.Empty;
		if (type == GameConfig.FloorType.Mountain) {
			prefixStr = "rsnow-";
		} else if (type  == GameConfig.FloorType.Necropolis) {
			prefixStr = "rdark-";
		} else if (type  == GameConfig.FloorType.Town) {
			prefixStr = "rtown-";
		} else {
			prefixStr = "road-";
		}
		return prefixStr;
	}
	/// <summary>
	/// Orders the labels so both directions of travel give the same name. It compares first
	/// letters, then puts a one-letter label first, then compares second letters. Example: br and
	/// bl give "road-bl-br" either way.
	/// </summary>
	public static string getPathName (string prefixGlobal, HexaTool.neighboorPos neighboorPosFrom, HexaTool.neighboorPos neighboorPosTo)
	{
		string labelFrom = getRoadLabel (neighboorPosFrom);
		string labelTo = getRoadLabel (neighboorPosTo);
		if (labelFrom [0] < labelTo [0]) {
			return prefixGlobal + labelFrom + "-" + labelTo;
		} else if (labelFrom [0] == labelTo [0]) {
			if (labelFrom.Length == 1) {
				return prefixGlobal + labelFrom + "-" + labelTo;
			} else if (labelTo.Length == 1) {
				return prefixGlobal + labelTo + "-" + labelFrom;
			} else {
						
				if (labelFrom [1] < labelTo [1]) {
					return prefixGlobal + labelFrom + "-" + labelTo;
				} else {
					return prefixGlobal + labelTo + "-" + labelFrom;
				}
			}
		} else {
			return prefixGlobal + labelTo + "-" + labelFrom;
		}
	}

	/// <summary>
	/// Any other value gives an empty string.
	/// </summary>
	protected static string getRoadLabel (HexaTool.neighboorPos neighboorPos)
	{
		switch (neighboorPos) {
		case HexaTool.neighboorPos.Left :
			return "l";
		case HexaTool.neighboorPos.BottomLeft :
			return "bl";
		case HexaTool.neighboorPos.BottomRight :
			return "br";
		case HexaTool.neighboorPos.Right :
			return "r";
		case HexaTool.neighboorPos.TopLeft :
			return "tl";
		case HexaTool.neighboorPos.TopRight :
			return "tr";
		}
		return string.Empty;	
	}
	
	/// <summary>
	/// Tries each direction, skipping positions outside the map. Returns Right when no direction
	/// reaches the neighbour.
	/// </summary>
	public static HexaTool.neighboorPos getNeighboorPos (HexaTile source, HexaTile neighboor)
	{
		System.Array values = System.Enum.GetValues (typeof(HexaTool.neighboorPos));
		foreach (HexaTool.neighboorPos neighboorPos in values) {
			Vector3 neighboorVector = HexaTool.getNeighboorPos (neighboorPos, source.position);
			if (WorldMap.GetInstance ().inMap (neighboorVector) == false) {
				continue;
			}
			if (neighboorVector == neighboor.position) {
				return neighboorPos;
			}
		}
		return HexaTool.neighboorPos.Right;
	}
	
	/// <summary>
	/// The walk starts at the start's neighbour in dir and returns nothing if that tile is missing
	/// or has no road links. The results include that neighbour, in dictionary enumeration order.
	/// </summary>
	public static List<Vector3> getPathPositions (Vector3 start, HexaTool.neighboorPos dir, int range)
	{		
		List<Vector3> finalPositions = new List<Vector3> ();
		
		rangeMax = range;
		currentRange = 0;
		pathRoads = new Dictionary<Vector3, HexaTool.neighboorPos> ();
		HexaTile startTile = TileStore.GetInstance ().getHexaTileByCoords (start);
		HexaTile tileDir = HexaTool.getNeighboorHexaTile (dir, startTile);
		
		if (tileDir == null) {
			return finalPositions;
		}
		if (tileDir.roadNeighboors.Count == 0) {
			return finalPositions;
		}
		
		// The direction back toward start is stored so the walk never steps back onto it.
		pathRoads.Add (tileDir.position, HexaTool.getInvertDirection (dir));

		// Callback parameters
		Dictionary<Vector3, HexaTool.neighboorPos> roadDirections = new Dictionary<Vector3, HexaTool.neighboorPos> ();
		roadDirections.Add (tileDir.position, HexaTool.getInvertDirection (dir));
		getRoadsAround (roadDirections);
		foreach (KeyValuePair<Vector3, HexaTool.neighboorPos> kdr in pathRoads) {
			finalPositions.Add (kdr.Key);
		}
		return finalPositions;
	}
	/// <summary>
	/// Each call expands one ring and stops when currentRange reaches rangeMax. Example: range 3
	/// expands twice beyond the first tile. Range 1 returns only the first tile.
	/// </summary>
	private static void getRoadsAround (Dictionary<Vector3, HexaTool.neighboorPos> startDir)
	{
		currentRange++;
		if (currentRange == rangeMax) {
			return;	
		}
		Dictionary<Vector3, HexaTool.neighboorPos> nextPaths = new Dictionary<Vector3, HexaTool.neighboorPos> ();
		foreach (KeyValuePair<Vector3, HexaTool.neighboorPos> kdr in startDir) {
			HexaTile tileDir = TileStore.GetInstance ().getHexaTileByCoords (kdr.Key);
			if (tileDir == null) {
				continue;
			}
			foreach (HexaTool.neighboorPos hp in tileDir.roadNeighboors) {
				// Skips the link leading back to the tile this one was reached from.
				if (hp == kdr.Value) {
					continue;		
				}
				HexaTile tileNextPos = HexaTool.getNeighboorHexaTile (hp, tileDir);
				if (tileNextPos == null) {
					continue;
				}
				// Tiles already reached are skipped, so loops in the road network are not
				// revisited.
				if (pathRoads.ContainsKey (tileNextPos.position)) {
					continue;
				}
				pathRoads.Add (tileNextPos.position, HexaTool.getInvertDirection (hp));
				nextPaths.Add (tileNextPos.position, HexaTool.getInvertDirection (hp));
			}
		}
		getRoadsAround (nextPaths);
	}
	
	private static void getDestPosition (Vector3 start, HexaTool.neighboorPos dir)
	{
		
	}
}
