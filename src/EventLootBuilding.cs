/*
 * Building loot picks between two paths in init. When canChest fails, it adds one to five
 * EventLootRandomItem rolls, depending on dropBooster. When canChest passes, it draws one of four
 * chest rewards, each of which sets isChest. canChest is checked before any step runs, and once
 * isChest is set it keeps returning true. Civilian, military, nature and ruin loot inherit all of
 * this as it stands.
 */
using UnityEngine;

[System.Serializable]
public class EventLootBuilding : EventLoot
{

	public EventLootBuilding () : base()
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

		// Each dropBooster value from 1 to 5 replaces the chooser with one step holding that many
		// random-item rolls. Any other value leaves the chooser with no steps.
		if (!canChest ()) {
			if (dropBooster == 1) {
				choose = new PercentChooseSystemAction ();

				choose.addStep (() => {
					@get (new EventLootRandomItem ());
				}, 80);
			} else if (dropBooster == 2) {
				choose = new PercentChooseSystemAction ();

				choose.addStep (() => {
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
				}, 100);
			} else if (dropBooster == 3) {
				choose = new PercentChooseSystemAction ();

				choose.addStep (() => {
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
				}, 90);
			} else if (dropBooster == 4) {
				choose = new PercentChooseSystemAction ();

				choose.addStep (() => {
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
				}, 90);
			} else if (dropBooster == 5) {
				choose = new PercentChooseSystemAction ();

				choose.addStep (() => {
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
					@get (new EventLootRandomItem ());
				}, 90);
			}
		} else {
			// Every chest step sets isChest before handing its loot to @get, so later canChest
			// calls return true at once.
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootGold ().setNbItems(2).setNbNeedItems(2));
			}, 20);
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootUniqueItem ().setQt(1));
			}, 20);
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootRune ().setQt(2));
			}, 20);
			choose.addStep (() => {
				isChest = true;
				@get (new EventLootPotion ().setQt(3));
			}, 20);
		}

		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}

	public override bool canChest ()
	{
		// A chest already granted skips the roll.
		if (isChest) {
			return true;
		}

		// The first floor never gives a chest from here.
		if (WorldFloorStore.GetInstance ().floorCurrent == 1) {
			return false;
		}

		bool canChest = false;
		int percent = 5;

		Item item = Bag.GetInventory ().get(ItemLibrary.ITEM.UNIQUE_PENDULUM);

		// An EMPTY id counts as not holding the pendulum, so no bonus is added.
		if (item != null && item.id != ItemLibrary.ITEM.EMPTY) {
			percent += WorldConfig.pendulumChestPercent;
		}

		// The test is <=, so a draw equal to percent passes. For example, without the pendulum a
		// draw of 5 still gives a chest.
		if (Player.GetInstance ().rngChest.Next () <= percent) {
			canChest = true;
		}

		return canChest;
	}
}
