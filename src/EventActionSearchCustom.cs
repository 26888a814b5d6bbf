/*
 * Search that turns off the house trap and labels itself with its length in hours, taken from
 * elapseMinutes set before init; for example, 120 minutes gives 2.
 */
using System;
using UnityEngine;

[Serializable]
public class EventActionSearchCustom : EventActionSearch
{
	public EventActionSearchCustom ()
	{ }

	// Initial data
	public override void init ()
	{
		EventHouse h = (evtLinked as EventHouse);
		h.percentTrap = 0;
		dropBooster = 1;
		int hour = Mathf.RoundToInt (elapseMinutes / 60f);
		this.name = TextManager.GetText ("event_choice_search") + " " + StringUtils.Format (TextManager.GetText ("ui_rest_hours"), new object[]{hour});
	}
}
