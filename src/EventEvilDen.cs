/*
 * Defines the evil den building on Necropolis floors. It derives from EventCivilian, uses a
 * Necropolis tileset, builds its one variant in choose(), and uses the same enter text for every
 * intro.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventEvilDen : EventCivilian
{
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventEvilDen1),
	};
		
    public EventEvilDen()
    {
        eventID = EventLibrary.EVT_ID.NECRO_EPIC_EVIL_DEN;
        building = EventLibrary.BUILDING.NECRO_EPIC_EVIL_DEN;
        title = TextManager.GetText("event_evil_den_name");
        tilesetPrefered = TilesetLibrary.TILESET.NECROPOLIS;
    }
	
	override
	public EventHouse choose()
	{
		// If indexDebug > -1, that index is used. Otherwise a random index into events is chosen.
		int type = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
		EventHouse evt = Activator.CreateInstance(events[type]) as EventHouse;
				
		return evt;
	}

	override
	public string txtEnter()
	{
		return TextManager.GetText("event_evilden_opt1");
	}

	/// <summary>
	/// Rain and night do not change the enter text.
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
