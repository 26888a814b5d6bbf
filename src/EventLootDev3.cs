/*
 * Adds five of each of five craft materials straight to itemIDs, with no random draw.
 */
using UnityEngine;

[System.Serializable]
public class EventLootDev3 : EventLoot
{

	public EventLootDev3 () : base()
	{
	}

	public override void generateItem ()
	{
		// Each entry has a fixed id and quantity. They enter itemIDs in the order listed.
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.CRAFT_CLOTH).setQt (5));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.CRAFT_IRON).setQt (5));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.CRAFT_SILVER).setQt (5));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.CRAFT_LEATHER).setQt (5));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.CRAFT_GOLD).setQt (5));
	}
}
