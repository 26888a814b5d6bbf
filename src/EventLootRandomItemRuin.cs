/*
 * Draws once among one food, one potion and one craft loot, each with weight 50.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRandomItemRuin : EventLoot
{

	public EventLootRandomItemRuin () : base()
	{
	}

	public override void generateItem ()
	{
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		choose.addStep (() => {
			@get (new EventLootFood ().setNbItems(1));
		}, 50);
		choose.addStep (() => {
			@get (new EventLootPotion ().setQt(1));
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
