/*
 * Bear fight built on the animal enemy event, with battle loot; create picks the easy bear NPC for
 * EASY difficulty and the hard one otherwise.
 */
using System;

	[Serializable]
	public class EventFightBear : EventEnemyAnimal
	{

		public EventFightBear () : base()
		{
			title = TextManager.GetText("enemy_bears_name");
			battleUnitGroup = new UnitGroupBear();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}
		
		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.BEAR_EASY;
			} else {
				npc = EventLibrary.NPC.BEAR_HARD;
			}
		}


	}
