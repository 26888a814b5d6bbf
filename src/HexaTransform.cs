using UnityEngine;
using System.Collections.Generic;

public class HexaTransform : MonoBehaviour {

	public HexaTransform () {}

	/// <summary>
	/// Viewport To Cam Pt
	/// </summary>
	/// <returns>The screen.</returns>
	/// <param name="viewPortPt">View port pt.</param>
	public static Vector3 viewPortToScreen (Vector3 viewPortPt) {
		Camera c = GameObject.FindGameObjectWithTag("HexaCamera").GetComponent<Camera>();
		Vector3 camPos = c.WorldToScreenPoint(viewPortPt / HexaConfig.pixelsPerMeter);

		return camPos;
	}

	/// <summary>
	/// Hexagonale To view pt.
	/// </summary>
	/// <returns>The to view port.</returns>
	/// <param name="tilePt">Hexagonale tile pt.</param>
	public static Vector3 tileToViewPort (Vector3 tilePt) {
		// z is set from the row, scaled by 200, apparently to layer rows in depth; it is divided
		// by pixelsPerMeter along with x and y.
		Vector3 hexaPos = new Vector3(tilePt.x * HexaConfig.cellSize.x, tilePt.y * HexaConfig.offset.y, 200 * tilePt.y);
		// Abs is needed because % keeps the sign, so row -1 would give -1 and miss the offset.
		if (Mathf.Abs(tilePt.y) % 2 == 1) {
			hexaPos = new Vector3 (hexaPos.x + HexaConfig.offset.x, hexaPos.y, 200 * tilePt.y);
		}

		// Reajust viewPort size
		Vector3 viewPt = hexaPos / HexaConfig.pixelsPerMeter;
		return viewPt;
	}

	/// <summary>
	/// Get Hexa Array of Vertices
	/// </summary>
	/// <returns>The vertices.</returns>
	/// <param name="center">Hexa center.</param>
	public static Vector3[] getVertices (Vector3 center) {
		Vector3[] vertices = new Vector3[6];

		for (var i = 0; i < HexaConfig.hexaVertices.Length; i++) {
			vertices[i] = HexaConfig.hexaVertices[i] + center;
		}

		return vertices;
	}

	/// <summary>
	/// Tile coords to cube coords.
	/// </summary>
	/// <returns>The to cube.</returns>
	/// <param name="tile">Tile.</param>
	public static Vector3 tileToCube (Vector3 tile) {
		Vector3 cube;
		
		cube = new Vector3();
		// Offset-to-cube conversion for rows where odd rows are shifted; e.g. tile (2,1) gives
		// cube x 2.5, z -1, y -1.5. Non-integer results come from float division.
		cube.x = tile.x - (-tile.y - (tile.y %2 ))/2;
		cube.z = -tile.y;
		cube.y = -cube.x - cube.z;
		
		return cube;
	}

	/// <summary>
	/// Cube coords to tile coords.
	/// </summary>
	/// <returns>The to tile.</returns>
	/// <param name="cube">Cube.</param>
	public static Vector3 cubeToTile (Vector3 cube) {
		Vector3 tile;
		
		tile = new Vector3();
		// Meant as the reverse of tileToCube; it only matches for the rows and signs it was
		// written for, so do not assume a round trip.
		tile.x = cube.x + (cube.z - (-cube.z %2 ))/2;
		tile.y = -cube.z;
		
		return tile;
	}

	/// <summary>
	/// Rounds cube coords.
	/// </summary>
	/// <returns>The round.</returns>
	/// <param name="cube">Cube.</param>
	public static Vector3 roundCube (Vector3 cube) {
		Vector3 res;
		res = new Vector3(Mathf.Round(cube.x), Mathf.Round(cube.y), Mathf.Round(cube.z));
		
		Vector3 diff = new Vector3(Mathf.Abs(res.x - cube.x), Mathf.Abs(res.y - cube.y), Mathf.Abs(res.z - cube.z));
		
		// The axis that moved most while rounding is rebuilt from the other two, keeping x+y+z =
		// 0.
		if (diff.x > diff.y && diff.x > diff.z) {
			res.x = (-res.y - res.z);
		}else if (diff.y > diff.z) {
			res.y = -res.x - res.z;
		}else{
			res.z = -res.x - res.y;
		}
		
		return res;
	}

	/// <summary>
	/// Distance between two cube coords.
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="cube1">Cube1.</param>
	/// <param name="cube2">Cube2.</param>
	public static int getDistance (Vector3 cube1, Vector3 cube2) {
		// Cube distance is half the summed axis gaps; e.g. (0,0,0) to (2,-1,-1) gives 4/2 = 2.
		return Mathf.RoundToInt((Mathf.Abs(cube1.x - cube2.x) + Mathf.Abs(cube1.y - cube2.y) + Mathf.Abs(cube1.z - cube2.z)) / 2);
	}

	/// <summary>
	/// Line of tiles between two tiles.
	/// </summary>
	/// <returns>The line.</returns>
	/// <param name="tile1">Tile1.</param>
	/// <param name="tile2">Tile2.</param>
	public static List<Vector3> getLine (Vector3 tile1, Vector3 tile2) {
		Vector3 cube1 = tileToCube(tile1);
		Vector3 cube2 = tileToCube(tile2);

		int distance = getDistance(cube1, cube2);
		List<Vector3> results = new List<Vector3>();
		for (var i = 0; i <= distance; i++) {
			// t is guarded so identical tiles give a single point instead of dividing by zero; the
			// line includes both ends, so it holds distance+1 cells.
			float t = (distance == 0) ? 0f : (float)i / (float)distance;
			Vector3 cubeTemp = cube1 * (1.0f - t) + cube2 * t;
			Vector3 cubeRound = roundCube(cubeTemp);
			results.Add(cubeToTile(cubeRound));
		}

		return results;
	}
}
