/*
 * Final ruin floor: it turns off warping, fixes the exit at (mapRight-1, mapTop-1), and adds the
 * end castle event there.
 */
using System;
using UnityEngine;

[Serializable]
public class QuestFloorEnd : QuestFloorRuin
{
	public QuestFloorEnd ()
	{

	}

	public override void setup ()
	{
		base.setup ();
		warpFloor = false;
		this.endPosAvailable.Add(new Vector3(mapRight-1, mapTop-1));
	}

	public override void setFixedEvents ()
	{
		base.setFixedEvents ();
		endEvents.Add( new EventEndCastle());	
	}
}
