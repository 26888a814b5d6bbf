/*
 * Castle loot adds fixed rewards in init with no weighted draw: six gold, then either the Exodia
 * rune or a unique item, depending on the floor store flag.
 */
using UnityEngine;

[System.Serializable]
public class EventLootCastle : EventLoot
{

	public EventLootCastle () : base()
	{
	}

	protected override void setup ()
	{
		base.setup ();

		isCategory = true;
	}

	public override void init ()
	{
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.GOLD).setQt(6));
		if (WorldFloorStore.GetInstance ().canLootExodia) {
			itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_EXODIA));
		} else {
			@get (new EventLootUniqueItem ());
		}

		// The dev scroll needs both the DLC check and an nbCastleOK count of at least 6.
		if(Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis() && WorldFloorStore.GetInstance().nbCastleOK >= 6) {
			itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.SCROLL_DEV));
		}
	}

	public override bool canChest ()
	{
		return false;
	}
}
