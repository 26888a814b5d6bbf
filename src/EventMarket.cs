/*
 * Base for market events; its entry text is the marketplace event string.
 */
using UnityEngine;
using System;

[Serializable]
public class EventMarket : EventCivilian {
	
	public EventMarket() {}
	
	public override string txtEnter() {
		return TextManager.GetText("event_marketplace_event");
	}
}
