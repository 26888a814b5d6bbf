/*
 * Defines the epic dragon shrine building. It is set up like the other epic buildings: the
 * constructor fixes its id, building, title and preferred snow/ice tileset, choose() builds the
 * single variant, and every intro uses the enter text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventDragonShrine : EventEpic
{
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventDragonShrine1),
	};
		
    public EventDragonShrine()
    {
        eventID = EventLibrary.EVT_ID.EPIC_DRAGONSHRINE;
        building = EventLibrary.BUILDING.DRAGONSHRINE;
        title = TextManager.GetText("event_dragonshrine_title");
        tilesetPrefered = TilesetLibrary.TILESET.SNOWICE;
    }
	
	/// <summary>
	/// If indexDebug &gt; -1, that index is used. Otherwise RandomConfig.Range(0, events.Count)
	/// picks the variant.
	/// </summary>
	override
	public EventHouse choose()
	{
		int type = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
		EventHouse evt = Activator.CreateInstance(events[type]) as EventHouse;
				
		return evt;
	}

	override
	public string txtEnter()
	{
		return TextManager.GetText("event_dragonshrine_intro");
	}

	/// <summary>
	/// Rain and night return the enter text unchanged.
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
