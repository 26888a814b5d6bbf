/*
 * Fishing needs the fishing rod set in init; execute marks the event visited, draws a catch
 * quantity and either shows a failure window or hands a fish loot of that quantity to the house's
 * loot action.
 */
using UnityEngine;
using System;

[Serializable]
public class EventActionFish : EventAction
{	
	public EventActionFish ()
	{
	}
	
	// Initial data
	public override void init ()
	{
		itemRequired = ItemLibrary.get (ItemLibrary.ITEM.UNIQUE_FISHING_ROD, 1);
		name = TextManager.GetText ("event_choice_fish");
		elapseMinutes = WorldConfig.timeSearch;
	}
	
	// Execute the action
	public override void execute ()
	{
		setEventVisited ();
		int qt = RandomConfig.Range(2, 3);

		if (qt == 0) {
			UIEventConfig uiEventConfig = new UIEventConfig (getHouse ());
			uiEventConfig.addChoices (); 	
			uiEventConfig.txtDescription = TextManager.GetText ("event_fish_fail");
			UIGame.Instance.display (uiEventConfig);
		} else {
			getHouse ().actLoot.setLoot( new EventLootFish().setQt(qt));
			// Set before execute so the loot window shows the fishing text.
			getHouse ().actLoot.txtLootCustom = TextManager.GetText ("event_fish_success");
			getHouse ().actLoot.execute ();
		}
	}
}
