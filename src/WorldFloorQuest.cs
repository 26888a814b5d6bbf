/*
 * Serializable record linking a quest event to its destination floor.
 */
using System;

[Serializable()]
public class WorldFloorQuest {
	
	public WorldFloor destination;
	public EventQuest evt;
	public HexaEvent evtDestination;
	
	public WorldFloorQuest(){
	}
}
