/*
 * Defines the monolith building in the occult group. The constructor sets its id, building and
 * title, choose() builds the single variant, and the enter text and all three intro texts use the
 * same key.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventMonolith : EventOccult
{
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventMonolith1),
		};
		
    public EventMonolith()
    {
        eventID = EventLibrary.EVT_ID.OCCULT_MONOLITH;
        building = EventLibrary.BUILDING.MONOLITH;
        title = TextManager.GetText("event_monolith_title");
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
		return TextManager.GetText("event_monolith_intro");
	}


	/// <summary>
	/// Plain, rain and night intros all return the same text as txtEnter.
	/// </summary>
	override
	public string txtIntro()
	{
		return TextManager.GetText("event_monolith_intro");
	}

	override
	public string txtIntroRain()
	{
		return TextManager.GetText("event_monolith_intro");
	}
	
	override
	public string txtIntroNight()
	{
		return TextManager.GetText("event_monolith_intro");
	}
}
