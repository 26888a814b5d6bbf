/*
 * Draws once from five weighted utility rewards: cheese, or a runaway, xp, rez or dismiss scroll.
 */
using UnityEngine;

[System.Serializable]
public class EventLootUtils : EventLoot
{

	public EventLootUtils () : base()
	{
	}

	public override void generateItem ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		// Cheese at weight 30 is twice the runaway or xp scroll at 15 and six times the rez or
		// dismiss scroll at 5.
		choose.addStep (() => {
			itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_2));
		}, 30);
		choose.addStep (() => {
			itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.SCROLL_RUNAWAY));
		}, 15);
		choose.addStep (() => {
			itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.SCROLL_XP));
		}, 15);
		choose.addStep (() => {
			itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.SCROLL_REZ));
		}, 5);
		choose.addStep (() => {
			itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.SCROLL_DISMISS));
		}, 5);

		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}
}
