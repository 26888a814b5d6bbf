/*
 * Builds a ruin encounter with an explore option whose outcome is one of three loot actions picked
 * by EventActionMultiChoice, a crossbowman exploration, and a small search. Each nested action
 * costs search time, marks the event visited, then reuses the house's loot action: it sets a loot
 * source and custom text and executes the loot at once.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric17 : EventRuinGeneric
{
    public override void create()
    {
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric17.EventActionExplore1()).
				setChoice(new EventRuinGeneric17.EventActionExplore2()).
				setChoice(new EventRuinGeneric17.EventActionExplore3()).
				choose());
		addOption(new EventRuinGeneric17.EventActionCrossBowMan());
		addOption(new EventActionSearchLittle());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt17");
    }
	
	[Serializable]
	public class EventActionExplore1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_explore");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootMushroom().setNbItems(2));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt17_res1a");
            getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionExplore2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_explore");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootPotion().setNbItems(2));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt17_res1b");
            getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionExplore3 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_explore");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			// The third outcome mixes the rewards of the first two through the nested combined
			// loot below.
			getHouse().actLoot.setLoot(new EventRuinGeneric17.EventLootMushroomHerb());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt17_res1c");
            getHouse().actLoot.execute();
		}
	}
	
	/// <summary>
	/// Combines the loots of the first two explore outcomes: init passes a two-potion loot and a
	/// two-mushroom loot to get, and setup sets isCategory after base.setup() has run.
	/// </summary>
	[Serializable]
	public class EventLootMushroomHerb : EventLoot
    {
        protected override void setup()
        {
			base.setup();
			isCategory = true;
        }
		public override void init()
		{
			get(new EventLootPotion().setNbItems(2));
			get(new EventLootMushroom().setNbItems(2));

		}
	}
	
	[Serializable]
	public class EventActionCrossBowMan : EventAction
	{
		public override void init()
		{
			// The unit type stored here is also the one execute grants XP to, so changing it here
			// changes both.
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText("event_choice_explore");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			// Pays out four good mushrooms, twice the item count of the other explore loots.
			getHouse().actLoot.setLoot(new EventLootMushroomGood().setNbItems(4));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt17_res1d");
            getHouse().actLoot.execute();
		}
	}
}
