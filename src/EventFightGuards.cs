/*
 * Guard fight with battle loot on the human enemy event; create picks the easy guard NPC for EASY
 * difficulty and the hard one otherwise.
 */
using System;

	[Serializable]
	public class EventFightGuards : EventEnemyHuman
	{
		public EventFightGuards () :base()
		{
			title = TextManager.GetText("enemy_guards_name");
			battleUnitGroup = new UnitGroupGuard();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}
		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.GUARD_EASY;
			} else {
				npc = EventLibrary.NPC.GUARD_HARD;
			}
		}

	}
