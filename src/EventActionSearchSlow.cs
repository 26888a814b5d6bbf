/*
 * Long search that turns off the house trap and lasts elapseTimeSearch3 minutes with a loot
 * booster of 3. Its label shows hours, so 540 minutes gives 9.
 */
using System;
using UnityEngine;

[Serializable]
public class EventActionSearchSlow : EventActionSearch
{
	public EventActionSearchSlow ()
	{ }
	
	// Initial data
	public override void init ()
	{
		EventHouse h = (evtLinked as EventHouse);
		h.percentTrap = 0;
		this.elapseMinutes = WorldConfig.elapseTimeSearch3;
		this.dropBooster = 3;
		int hour = Mathf.RoundToInt (elapseMinutes / 60f);
		this.name = TextManager.GetText ("event_choice_search") + " " + StringUtils.Format (TextManager.GetText ("ui_rest_hours"), new object[]{hour});
	}
}
