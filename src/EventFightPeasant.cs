/*
 * Peasant fight with battle loot; after base.create, create gives the easy peasant NPC for EASY
 * difficulty and the hard peasant NPC otherwise.
 */
using System;


	[Serializable]
	public class EventFightPeasant : EventEnemyHuman
	{
		public EventFightPeasant () : base()
		{
			title = TextManager.GetText("event_peasant_name");
			battleUnitGroup = new UnitGroupPeasant();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}

		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.PEASANT_EASY;
			} else {
				npc = EventLibrary.NPC.PEASANT_HARD;
			}
		}

	}
