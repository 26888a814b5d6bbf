/*
 * Resting marks the event visited and consumes any required item, flagging firecamp use in the
 * bag. It then closes the house with a callback that clears tavern rest, sets exhaustion to the
 * rest gain value and opens the rest window.
 */
using UnityEngine;
using System;

[Serializable]
public class EventActionRest : EventAction
{
	
	public EventActionRest ()
	{
		
	}
	
	// Initial data
	public override void init ()
	{

		name = TextManager.GetText ("event_choice_rest");
		addHour ();

	}
	
	public void addHour ()
	{

	}
	
	// Execute the action
	public override void execute ()
	{
		setEventVisited ();


		if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY) {
			Item item = Bag.GetInventory ().get(itemRequired.id);
			Bag.GetInventory ().consume(item, itemRequired.quantity);
			if (item.id == ItemLibrary.ITEM.FIRECAMP) {
				Bag.GetInstance().hasUsedFirecamp = true;
			}
		}



		cancel();
	}

	public virtual void cancel()
	{
		getHouse ().cancel (() => {
			WorldConfig.restInTavern = false;
			WorldConfig.percentExhaust = WorldConfig.percentExhaustGainRest;
			Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.REST);
		});
	}
}
