/*
 * Passes to @get a rune loot whose item count is set to four.
 */
using UnityEngine;

[System.Serializable]
public class EventLootDev1 : EventLoot
{

	public EventLootDev1 () : base()
	{
	}

	public override void generateItem ()
	{
		@get (new EventLootRune ().setNbItems(4));
	}
}
