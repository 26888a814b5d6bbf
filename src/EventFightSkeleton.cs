/*
 * Skeleton fight with battle loot; after base.create, create picks the easy skeleton NPC for EASY
 * difficulty and the hard one otherwise.
 */
using System;

	[Serializable]
	public class EventFightSkeleton : EventEnemyHuman
	{
		public EventFightSkeleton () : base()
		{
			title = TextManager.GetText("event_skeleton_name");
			battleUnitGroup = new UnitGroupSkeleton();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}

		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.SKELETON_EASY;
			} else {
				npc = EventLibrary.NPC.SKELETON_HARD;
			}
		}

	}
