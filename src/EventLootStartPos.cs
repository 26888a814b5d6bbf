/*
 * Starting loot always adds two gold and two potion rolls, then one draw between iron and cloth,
 * then possibly an egg once more than five games have been played.
 */
using UnityEngine;

[System.Serializable]
public class EventLootStartPos : EventLoot
{

	public EventLootStartPos () : base()
	{
	}

	public override void generateItem ()
	{
		// The chooser is filled first but drawn only after the fixed rewards, so the gold and
		// potions enter first.
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		choose.addStep (() => {
			itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON).setQt(1));
		}, 20);
		choose.addStep (() => {
			itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH).setQt(1));
		}, 20);

		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.GOLD).setQt(2));
		@get(new EventLootPotion());
		@get(new EventLootPotion());

		// The loop bound is 1, so the chooser is drawn exactly once.
		for (int i = 0; i < 1; i++) {
			System.Action result = choose.getResult ();

			if (result != null)
				result ();
		}

		// The egg needs nbGame above 5 and neither an egg nor a hen already held. Even then, only
		// a Range draw of exactly 0 adds it.
		if (MetaGame.GetInstance ().nbGame > 5 && !MetaGame.GetInstance().hasEgg && !MetaGame.GetInstance().hasHen) {
			int rng4 = RandomConfig.Range (0, 10 + 1);

			if(rng4 == 0) {
				itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.UNIQUE_EGG).setQt(1));
			}
		}
	}
}
