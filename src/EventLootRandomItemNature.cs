/*
 * Draws once between one gold loot and one craft loot, both with weight 50.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRandomItemNature : EventLoot
{

	public EventLootRandomItemNature () : base()
	{
	}

	public override void generateItem ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		choose.addStep (() => {
			@get (new EventLootGold ().setQt(1));
		}, 50);
		choose.addStep (() => {
			@get (new EventLootCraft ().setQt(1));
		}, 50);

		// If getResult returns null, no loot is added.
		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}
}
