/*
 * Half-hour search with normal loot odds; it leaves the house trap chance unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class EventActionSearchLittle : EventActionSearch
{
	public EventActionSearchLittle ()
	{ }
	
	// Initial data
	public override void init ()
	{
		this.elapseMinutes = 30;
		this.name = TextManager.GetText ("event_choice_search");
		this.dropBooster = 1;
	}
}
