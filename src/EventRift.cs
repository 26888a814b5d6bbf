/*
 * Defines the epic rift building. The constructor sets its id, building and title but no preferred
 * tileset. choose() builds the single variant, and every intro uses the enter text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventRift : EventEpic
{
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventRift1),
	};
		
    public EventRift()
    {
        eventID = EventLibrary.EVT_ID.EPIC_RIFT;
        building = EventLibrary.BUILDING.RIFT;
        title = TextManager.GetText("event_therift_title");
    }
	
	override
	public EventHouse choose()
	{
		// If indexDebug > -1, that index is used. Otherwise RandomConfig.Range(0, events.Count)
		// picks the variant.
		int type = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
		EventHouse evt = Activator.CreateInstance(events[type]) as EventHouse;
				
		return evt;
	}

	override
	public string txtEnter()
	{
		return TextManager.GetText("event_therift_intro");
	}

	/// <summary>
	/// Rain and night share the enter text.
	/// </summary>
	override
	public string txtIntroRain()
	{
		return txtEnter();
	}
	
	override
	public string txtIntroNight()
	{
		return txtEnter();
	}
}
