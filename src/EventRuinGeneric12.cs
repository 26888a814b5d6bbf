/*
 * Builds a ruin encounter around a skeleton: a bury option resolved to one of two outcomes by
 * EventActionMultiChoice, a search that only shows text, and a lantern-gated search for building
 * loot. Because the class derives from EventRuinSearch, constructing it also runs that
 * constructor, which fills its events list and flags.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric12 : EventRuinSearch
{
    public override void create()
    {
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric12.EventActionBurySkeleton1()).
				setChoice(new EventRuinGeneric12.EventActionBurySkeleton2()).
				choose());
		addOption(new EventRuinGeneric12.EventActionSearchSkeleton());
		// Needs the unique lantern, the item that the second negotiation outcome in
		// EventRuinGeneric16 hands out.
		addOption(new EventActionSearch().
			setLoot(new EventLootBuildingItem()).
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN)));
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt12");
    }

	[Serializable]
	public class EventActionBurySkeleton1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_bury_skeleton");
		}
		public override void execute()
		{
			setEventVisited();
			
			Army.GetInstance().groupGainCritical(WorldConfig.gainCritical);
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt12_res1a");
			
			UIGame.Instance.display(window);
		}
	}
	
	[Serializable]
	public class EventActionBurySkeleton2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_bury_skeleton");
		}
		public override void execute()
		{
			setEventVisited();
            // Instead of a window, this outcome reuses the house's loot action: it swaps in a
            // custom loot holding the XP ring, sets the loot text, then runs the loot at once.
            getHouse().actLoot.setLoot(new EventLootCustom().
                addItem(ItemLibrary.ITEM.UNIQUE_RINGXP));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt12_res1b");
            getHouse().actLoot.execute();
		}
    }
	
	[Serializable]
	public class EventActionSearchSkeleton : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			// Costs search time but changes no stats; only the result text differs.
			setEventVisited();
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt12_res2");
			UIGame.Instance.display(window);
		}
	}
}
