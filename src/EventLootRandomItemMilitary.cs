/*
 * Draws once between a single rune and a single potion, both with weight 50.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRandomItemMilitary : EventLoot
{

	public EventLootRandomItemMilitary () : base()
	{
	}

	public override void generateItem ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		choose.addStep (() => {
			@get (new EventLootRune ().setQt(1));
		}, 50);
		choose.addStep (() => {
			@get (new EventLootPotion ().setQt(1));
		}, 50);

		// A null result adds no loot.
		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}
}
