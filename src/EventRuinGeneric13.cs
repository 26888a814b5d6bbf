/*
 * Builds a ruin encounter offering the shared fast and slow searches, a building-item search gated
 * by the unique lantern, and a rest, then hands off to base.create(). As an EventRuinSearch
 * subclass, constructing it also runs that constructor, which fills the events list and sets its
 * fight and quest flags.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric13 : EventRuinSearch
{
    public override void create()
    {
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		addOption(new EventActionSearch().
			setLoot(new EventLootBuildingItem()).
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN)));
		addOption(new EventActionRest());
        // Options are registered before base.create() runs, the same order every encounter in
        // these files uses.
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt13");
    }

	[Serializable]
	public class EventActionRest1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_rest");
			elapseMinutes = WorldConfig.restTime;
		}	
		public override void execute()
		{
			setEventVisited();
			Bag.GetInventory().loseGold(WorldConfig.loseGold50);
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt13_res1");
			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionSearch1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			Bag.GetInventory().loseGold(WorldConfig.loseGold50);
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt13_res2");
			
			UIGame.Instance.display(window);
		}
	}	
}
