/*
 * Short search that turns off the house trap and lasts elapseTimeSearch1 minutes with normal loot
 * odds. Its label shows hours, so 120 minutes rounds to 2.
 */
using System;
using UnityEngine;

[Serializable]
public class EventActionSearchFast : EventActionSearch
{
	public EventActionSearchFast ()
	{ }

	// Initial data
	public override void init ()
	{
		EventHouse h = (evtLinked as EventHouse);
		h.percentTrap = 0;
		this.elapseMinutes = WorldConfig.elapseTimeSearch1;
		this.dropBooster = 1;
		int hour = Mathf.RoundToInt (elapseMinutes / 60f);
		this.name = TextManager.GetText ("event_choice_search") + " " + StringUtils.Format (TextManager.GetText ("ui_rest_hours"), new object[]{hour});
	}
}
