/*
 * Zombie peasant fight with battle loot; create sets the easy zombie peasant NPC for EASY
 * difficulty and the hard one for any other difficulty.
 */
using System;


	[Serializable]
	public class EventFightPeasantZombie : EventEnemyHuman
	{
		public EventFightPeasantZombie () : base()
		{
			title = TextManager.GetText("event_peasant_zombie_name");
			battleUnitGroup = new UnitGroupPeasantZombie();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}

		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.PEASANT_ZOMBIE_EASY;
			} else {
				npc = EventLibrary.NPC.PEASANT_ZOMBIE_HARD;
			}
		}

	}
