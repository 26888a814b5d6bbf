/*
 * Builds a path from startPos to endPos through each passage point in turn, running one unbounded
 * HexaTileArea search per leg that stops once its target is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaTilePath
{
	public List<Vector3> path = new List<Vector3>();

	public List<Vector3> passagePoints = new List<Vector3>();

	public Vector3 startPos = Vector3.zero;
	public Vector3 endPos = Vector3.zero;
	public HexaTilePath()
	{

	}
	
	public void reset()
	{
		
		path.Clear();
	}
	
	public void calculPath()
	{
		Vector3 pos = startPos;

		// endPos is appended to passagePoints on every call, so each call adds one more final leg.
		passagePoints.Add(endPos);

		foreach(Vector3 passagePoint in passagePoints)
		{
			
			HexaTileArea area = new HexaTileArea();
			area.randomDirection = true;
			area.tilesetOrder = true;
			area.returnStart = true;
			area.startPos =pos;
			area.areaRange = 10000;
			
			area.stopTile = passagePoint;
		
			
			area.refresh();
			
			

			
			List<Vector3> pathTemp = new List<Vector3>();
			// Each leg lists positions from its target back to its start, so a passage point heads
			// one leg and ends the next. For an unreachable target getPath returns null, and
			// AddRange then throws.
			pathTemp.AddRange( area.getPath(passagePoint));
			path.AddRange(pathTemp);
			
			pos = passagePoint;
		
		}

	}
}
