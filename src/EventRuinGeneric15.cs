/*
 * Builds a ruin encounter with displayLeave turned off on the entry action and three options: a
 * run-away outcome picked by EventActionMultiChoice, a run-away paid for with a speed potion, and
 * a stay outcome picked the same way. Each nested action marks the event visited, changes group
 * stats or consumes the potion, then shows a result window built from the house.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric15 : EventRuinGeneric
{
    public override void create()
    {
		actEnter.displayLeave = false;
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric15.EventActionRunAway1()).
				setChoice(new EventRuinGeneric15.EventActionRunAway2()).
				choose());
		// Reuses the second run-away outcome as its own option, paid for by a speed potion that
		// EventActionRunAway2 consumes in execute.
		addOption(new EventRuinGeneric15.EventActionRunAway2().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED)));
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric15.EventActionStay1()).
				setChoice(new EventRuinGeneric15.EventActionStay2()).
				choose());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt15");
    }

	[Serializable]
	public class EventActionStay1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_stay");
		}	
		public override void execute()
		{
			setEventVisited();
			// The two stay outcomes split into a group dodge loss here and a group XP gain from
			// WorldConfig.gainXPGroup100 in EventActionStay2.
			Army.GetInstance().groupLoseDodge(WorldConfig.loseDodge);
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt15_res2a");
			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionStay2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_stay");
		}	
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt15_res2b");
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionRunAway1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_runaway");
		}	
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupLoseDodge(WorldConfig.gainDodge);
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt15_res1a");			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionRunAway2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_runaway");
		}	
		public override void execute()
		{
			setEventVisited();
			// Consumption runs only when an item is required and its id is not EMPTY, so the
			// multi-choice copy and the potion-gated copy share this code; the stack is found by
			// id and reduced by the required quantity.
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt15_res1b");
			UIGame.Instance.display(window);
		}
	}	
}
