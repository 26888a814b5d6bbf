/*
 * Quest loot: init draws once among three steps of equal weight (one unique item, three runes or
 * four potions), and canChest always returns false.
 */
using UnityEngine;

[System.Serializable]
public class EventLootQuest : EventLoot
{

	public EventLootQuest () : base()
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
			@get (new EventLootUniqueItem ().setQt(1));
		}, 20);
		choose.addStep (() => {
			@get (new EventLootRune ().setQt(3));
		}, 20);
		choose.addStep (() => {
			@get (new EventLootPotion ().setQt(4));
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
