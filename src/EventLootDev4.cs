/*
 * Adds two of each of five potion types straight to itemIDs, with no random draw.
 */
using UnityEngine;

[System.Serializable]
public class EventLootDev4 : EventLoot
{

	public EventLootDev4 () : base()
	{
	}

	public override void generateItem ()
	{
		// Each entry has a fixed id and quantity. They enter itemIDs in the order listed.
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.POTION_PA).setQt (2));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.POTION_AGILITY).setQt (2));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.POTION_STRENGTH).setQt (2));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.POTION_SPEED).setQt (2));
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.POTION_ROBUSTNESS).setQt (2));
	}
}
