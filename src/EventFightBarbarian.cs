/*
 * Barbarian fight with battle loot; after base.create, create picks the easy barbarian NPC for
 * EASY difficulty and the hard one for any other difficulty.
 */
using System;

	[Serializable]
	public class EventFightBarbarian : EventEnemyHuman
	{

		public EventFightBarbarian () : base()
		{
			title = TextManager.GetText("enemy_barbarians_name");
			battleUnitGroup = new UnitGroupBarbarian();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}
		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.BARBARIAN_EASY;
			} else {
				npc = EventLibrary.NPC.BARBARIAN_HARD;
			}
		}

		
	}
