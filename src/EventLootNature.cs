/*
 * Inherits EventLootBuilding's loot rules as they stand and adds nothing of its own.
 */
using UnityEngine;

[System.Serializable]
public class EventLootNature : EventLootBuilding
{

	public EventLootNature () : base()
	{
	}
}
