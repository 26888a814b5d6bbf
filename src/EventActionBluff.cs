/*
 * Resolves a bluff choice against the linked enemy group: execute draws a roll, records the
 * outcome in hasBluff, then display builds the event window from that flag using the group's bluff
 * text.
 */
using UnityEngine;
using System;

[Serializable]
public class EventActionBluff : EventAction
{
	// Initial data
	public override void init ()
	{
		name = TextManager.GetText ("event_choice_bluff");
		elapseMinutes = 0;
		isGameplay = true;
	}

	// Execute the action
	public override void execute ()
	{
		int percentCheck = RandomConfig.Range (0, 100);
		if (percentCheck < 100) {
			// Must be set before display is called, because display branches on it.
			hasBluff = true;
			display (((UnitGroupHuman)evtLinked.battleUnitGroup).txtBluff ());
		} else {
			display (((UnitGroupHuman)evtLinked.battleUnitGroup).txtBluffFail ());
		}
	}

	// Indicate the bluff pass
	public bool hasBluff = false;

	public void display(string text)
	{
		UIEventConfig uiEventConfig = new UIEventConfig (evtLinked);
		if (hasBluff) {
			evtLinked.kill ();
			uiEventConfig.addOptCancelEvt ();
		} else {
			evtLinked.battleAmbush = true;
			uiEventConfig.addChoice (evtLinked.actFight);
		}

		uiEventConfig.txtDescription = text;
		UIGame.Instance.display (uiEventConfig);
	}
}
