/*
 * Draws once from four weighted steps to add one civilian reward.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRandomItemCivilian : EventLoot
{

	public EventLootRandomItemCivilian () : base()
	{
	}

	public override void generateItem ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		choose.addStep(() => {
			// This entry is picked by the GOLD_ITEM category rather than by a fixed item id.
			itemIDs.Add(new EventLootItem().setCategory(ItemLibrary.ITEM_TYPE.GOLD_ITEM));
		}, 100);
		// Food has weight 200, twice the gold item's 100 and four times the weight of the lockpick
		// or the firecamp.
		choose.addStep (() => {
			@get(new EventLootFood().setNbItems(1));
		}, 200);
		choose.addStep (() => {
			@get(new EventLootLockpick().setQt(1));
		}, 50);
		choose.addStep (() => {
			itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FIRECAMP));
		}, 50);

		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}
}
