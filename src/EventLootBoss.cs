/*
 * Boss loot: the only weighted step in init, with weight 20, adds five gold plus one craft roll
 * and one potion roll, and canChest always returns false.
 */
using UnityEngine;

[System.Serializable]
public class EventLootBoss : EventLoot
{

	public EventLootBoss () : base()
	{
	}

	protected override void setup ()
	{
		base.setup ();

		// Set after base.setup so that any value the base assigns is overridden.
		isCategory = true;
	}

	public override void init ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		choose.addStep (() => {
			itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.GOLD).setQt(5));
			@get(new EventLootCraft());
			@get(new EventLootPotion());
		}, 20);

		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}

	public override bool canChest ()
	{
		return false;
	}
}
