/*
 * Animal fight with a UnitGroupTest group under the bear title; create always sets the hard wolf
 * NPC, whatever the difficulty.
 */
using System;

	[Serializable]
	public class EventFightTest : EventEnemyAnimal
	{

		public EventFightTest () : base()
		{
			title = TextManager.GetText("enemy_bears_name");
			battleUnitGroup = new UnitGroupTest();
			offsetYLabel = 4f;
			actReward.loot = new EventLootBattle();
		}
		
		public override void create ()
		{
			base.create ();
			npc = EventLibrary.NPC.WOLF_HARD;
		}
	}
