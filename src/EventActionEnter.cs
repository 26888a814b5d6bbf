/*
 * Handles entering a house: execute marks it entered, then either lists the house's inner events
 * or, when there are none, runs the house's beforeEnter step and lists its own options. Both paths
 * show the house's enter text and add a leave option only when displayLeave is true.
 */
using UnityEngine;
using System;

[Serializable]
public class EventActionEnter : EventAction
{
	// Skip the enter
	public bool skip = false;

	// Indicates the house has been entered
	public bool hasEntered = false;

	// Display the leave option
	public bool displayLeave = true;

	// Initial data
	public override void init ()
	{
		name = TextManager.GetText ("event_choice_enter");
	}

	// Execute the action
	public override void execute ()
	{
		hasEntered = true;

		// Enter and display question
		if (getHouse ().eventsInside.Count > 0) {
			disEnterEvent ();
		} else {
			getHouse ().beforeEnter ();
			disEnterEmpty ();
		}
	}
	
	public void disEnterEmpty ()
	{
		UIEventConfig uiEventConfig = new UIEventConfig (getHouse ());
		foreach (EventAction eventAction in getHouse().options) {
			if (eventAction.canShowChoice()) {
				uiEventConfig.addChoice(eventAction);
			}
		}
		if(displayLeave){
			uiEventConfig.addOptCancelEvt ();
		}
		
		uiEventConfig.txtDescription = getHouse ().txtEnter ();
		UIGame.Instance.display (uiEventConfig);
	}
	
	public void disEnterEvent ()
	{
		UIEventConfig uiEventConfig = new UIEventConfig (getHouse ());
		foreach (EventHouse evt in getHouse().eventsInside) {
			// Inner events that are visited or whose canShowChoice fails are left out; picking a
			// kept choice calls that inner event's dispatch.
			if (evt.visited == false && evt.canShowChoice ()) {
				UIEventConfigChoice uiEventConfigChoice = uiEventConfig.addChoice(evt.getTitle (), (evt as EventBuilding).dispatch);
				uiEventConfigChoice.isGameplay = evt.isGameplayInside;
			}
		}
		if(displayLeave){
			uiEventConfig.addOptCancelEvt ();
		}
		
		uiEventConfig.txtDescription = getHouse ().txtEnter ();
		UIGame.Instance.display (uiEventConfig);
	}
}
