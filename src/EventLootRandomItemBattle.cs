/*
 * Turns one rngItemBattle draw into a single nested loot by rising thresholds.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRandomItemBattle : EventLoot
{

	public EventLootRandomItemBattle () : base()
	{
	}

	public override void generateItem ()
	{
		int rng = Player.GetInstance ().rngItemBattle.Next();

		// A draw below 2 gives craft, 2 or 3 gold and 4 a rune. Every other value falls through to
		// a potion.
		if (rng < 2) {
			@get (new EventLootCraft ());
		} else if (rng < 4) {
			@get (new EventLootGold ());
		} else if(rng < 5) {
			@get (new EventLootRune ());
		} else {
			@get(new EventLootPotion());
		}
	}
}
