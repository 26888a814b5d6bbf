/*
 * Item-building loot: init calls canChest first, then either adds three random-item rolls in one
 * step or draws one of four chest rewards, each of which sets isChest.
 */
using UnityEngine;

[System.Serializable]
public class EventLootBuildingItem : EventLoot
{

	public EventLootBuildingItem () : base()
	{
	}

	protected override void setup ()
	{
		base.setup ();

		isCategory = true;
	}

	public override void init ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		if (!canChest ()) {
			choose.addStep (() => {
				@get (new EventLootRandomItem ());
				@get (new EventLootRandomItem ());
				@get (new EventLootRandomItem ());
			}, 90);
		} else {
			// Chest quantities are higher than in EventLootBuilding: three gold items needing two,
			// three runes, and four potions.
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootGold ().setNbItems(3).setNbNeedItems(2));
			}, 20);
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootUniqueItem ().setQt(1));
			}, 20);
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootRune ().setQt(3));
			}, 20);
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootPotion ().setQt(4));
			}, 20);
		}

		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}

	/// <summary>
	/// Unlike EventLootBuilding, this check ignores isChest and the floor. It starts from 20 and
	/// adds the pendulum bonus when the pendulum is held.
	/// </summary>
	public override bool canChest ()
	{
		bool canChest = false;
		int percent = 20;

		Item item = Bag.GetInventory ().get(ItemLibrary.ITEM.UNIQUE_PENDULUM);

		if (item != null && item.id != ItemLibrary.ITEM.EMPTY) {
			percent += WorldConfig.pendulumChestPercent;
		}

		// A draw equal to percent still passes, so without the pendulum a RandomConfig.Range
		// result of 20 gives a chest.
		if (RandomConfig.Range (0, 100) <= percent) {
			canChest = true;
		}

		return canChest;
	}
}
