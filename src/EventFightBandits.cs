/*
 * Bandit fight with battle loot; create sets the bandit NPC after base.create, the easy one for
 * EASY difficulty and the hard one for every other difficulty.
 */
using System;


	[Serializable]
	public class EventFightBandits : EventEnemyHuman
	{
		public EventFightBandits () : base()
		{
			title = TextManager.GetText("enemy_thieves_name");
			battleUnitGroup = new UnitGroupBandits();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}

		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.BANDIT_EASY;
			} else {
				npc = EventLibrary.NPC.BANDIT_HARD;
			}
		}
	}
