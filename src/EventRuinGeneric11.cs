/*
 * Builds a ruin encounter about rats with three options: a kill-rats option whose outcome is one
 * of two actions picked through EventActionMultiChoice, the first rat outcome again but paid for
 * with a strength potion, and a search that costs group health. Each nested action marks the event
 * visited, applies its effect to the army or the house, then shows a result window built from the
 * house.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric11 : EventRuinGeneric
{
    public override void create()
    {
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric11.EventActionRats1()).
				setChoice(new EventRuinGeneric11.EventActionRats2()).
				choose());
		// Reuses the winning rat outcome as a separate option gated by the strength potion, which
		// EventActionRats1 consumes itself in execute.
		addOption(new EventRuinGeneric11.EventActionRats1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH)));
		addOption(new EventRuinGeneric11.EventActionSearchRat());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt11");
    }

	[Serializable]
	public class EventActionRats1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_kill_rats");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			
			// The guard lets one class serve both the multi-choice path and the potion path:
			// consumption runs only when an item is required and its id is not EMPTY, and the
			// stack is looked up by id and reduced by the required quantity.
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			// The new search option is added to the house before the window is built and
			// addChoices runs, so it is in place when the choices are listed.
			getHouse().addOption(new EventActionSearch());
			
			var window = new UIEventConfig(getHouse());
			window.txtDescription = TextManager.GetText("event_genruin_opt11_res1a");
			
			window.addChoices();
			UIGame.Instance.display(window);
		}
	}
	
	[Serializable]
	public class EventActionRats2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_kill_rats");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			
			
			var window = new UIEventConfig(getHouse());
			window.txtDescription = TextManager.GetText("event_genruin_opt11_res1b");
			window.addChoices();
			UIGame.Instance.display(window);
		}
	}
	
	[Serializable]
	public class EventActionSearchRat : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			var window = new UIEventConfig(getHouse());
			window.txtDescription = TextManager.GetText("event_genruin_opt11_res2");
			window.addChoices();
			UIGame.Instance.display(window);
		}
	}	
}
