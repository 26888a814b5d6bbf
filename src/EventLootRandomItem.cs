/*
 * Turns one rngItemBuilding draw into a single nested loot by rising thresholds.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRandomItem : EventLoot
{

	public EventLootRandomItem () : base()
	{
	}

	public override void generateItem ()
	{
		int rng = Player.GetInstance ().rngItemBuilding.Next();

		// For example, 0 or 1 gives a gold item, 2 to 4 a potion, 5 or 6 building food, 7 a rune,
		// 8 craft and 9 utils. A draw of 10 or more adds nothing.
		if (rng < 2) {
			@get (new EventLootGoldItem ());
		} else if (rng < 5) {
			@get (new EventLootPotion ());
		} else if (rng < 7) {
			@get (new EventLootFoodBuilding());
		} else if (rng < 8) {
			@get (new EventLootRune ());
		} else if (rng < 9) {
			@get (new EventLootCraft ());
		} else if (rng < 10) {
			@get (new EventLootUtils ());
		}
	}
}
