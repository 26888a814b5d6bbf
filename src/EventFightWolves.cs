/*
 * Wolf fight on the animal enemy event with battle loot; create picks the easy wolf NPC for EASY
 * difficulty and the hard one otherwise.
 */
using System;

	[Serializable]
	public class EventFightWolves : EventEnemyAnimal
	{
		public EventFightWolves () :base()
		{
			title = TextManager.GetText("enemy_wolves_name");
			battleUnitGroup = new UnitGroupWolves();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}
		public override void create ()
		{
			base.create ();
			if (difficulty == DIFFICULTY.EASY) {
				npc = EventLibrary.NPC.WOLF_EASY;
			} else {
				npc = EventLibrary.NPC.WOLF_HARD;
			}
		}

	}
