/*
 * Defines the epic sewer building. The constructor sets its event id, building, title and
 * preferred tileset. choose() builds the concrete event from the static list, and every intro text
 * falls back to the same enter text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventAntiqueSewer : EventEpic
{
	/// <summary>
	/// Concrete event types that choose() can build. An index into this list selects the variant.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventAntiqueSewer1),
	};
		
    public EventAntiqueSewer()
    {
        eventID = EventLibrary.EVT_ID.EPIC_SEWER;
        building = EventLibrary.BUILDING.ANTIQUE_SEWER;
        title = TextManager.GetText("event_antiquesewer_title");
        tilesetPrefered = TilesetLibrary.TILESET.TOWNSLUM;
    }
	
	/// <summary>
	/// If indexDebug is set (&gt; -1), that index is used directly. Otherwise RandomConfig.Range(0,
	/// events.Count) picks one. Activator.CreateInstance calls the type's parameterless
	/// constructor, so the subclass also runs this class's constructor.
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
		return TextManager.GetText("event_antiquesewer_intro");
	}

	/// <summary>
	/// Rain and night share the enter text, so the weather and time of day do not change the
	/// wording.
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
