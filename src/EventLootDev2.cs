/*
 * Adds a single fixed reward of 400 gold to itemIDs.
 */
using UnityEngine;

[System.Serializable]
public class EventLootDev2 : EventLoot
{

	public EventLootDev2 () : base()
	{
	}

	public override void generateItem ()
	{
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.GOLD).setQt (400));
	}
}
