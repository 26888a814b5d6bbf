/*
 * Snow variant of the barbarian fight: it has the same title, NPCs and battle loot, but a
 * UnitGroupBarbarianSnow group; create picks the easy NPC only for EASY difficulty.
 */
using System;


	[Serializable]
	public class EventFightBarbarianSnow : EventEnemyHuman
	{

		public EventFightBarbarianSnow () : base()
		{
			title = TextManager.GetText("enemy_barbarians_name");
			battleUnitGroup = new UnitGroupBarbarianSnow();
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
