/*
 * Adds one entry chosen by the UNIQUE category rather than by a fixed item id.
 */
using UnityEngine;

[System.Serializable]
public class EventLootUniqueItem : EventLoot
{

	public EventLootUniqueItem () : base()
	{
	}

	public override void generateItem ()
	{
		itemIDs.Add (new EventLootItem ().setCategory (ItemLibrary.ITEM_TYPE.UNIQUE));
	}
}
