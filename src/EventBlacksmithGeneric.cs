/*
 * Defines the generic blacksmith building that holds two inner events. init links a forge entry
 * and a trade entry back to this house. getBuilding swaps the building to a grave variant on
 * Necropolis floors, and all three intro texts use one key.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class EventBlacksmithGeneric : EventBlacksmith
{
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventBlacksmith1),
		};
		
    public EventBlacksmithGeneric()
    {
        eventID = EventLibrary.EVT_ID.BLACKSMITH;
        building = EventLibrary.BUILDING.BLACKSMITH;
        title = TextManager.GetText("event_blacksmith_title");
    }

	override
	public EventHouse init()
	{
		// base.init runs first. After it, each sub-event is given this house through
		// setBlacksmith, so its cancel/leave can return here, and is then initialized.
		base.init();
		
		eventsInside.Add(new EventBlacksmith1().setBlacksmith(this).init());
		eventsInside.Add(new EventBlacksmith2().setBlacksmith(this).init());

        return this;
	}
	
	override
	public EventLibrary.BUILDING getBuilding()
	{
		// This writes the building field itself, so the grave variant stays set after the call. On
		// any other floor type the field is left as the constructor set it.
		switch (WorldFloorStore.GetInstance().getFloorCurrentType())
		{
			case GameConfig.FloorType.Necropolis:
			building = EventLibrary.BUILDING.BLACKSMITH_GRAVE;
			break;
		}
		
		return base.getBuilding();
	}
	
	override
	public string txtIntro()
	{
		return TextManager.GetText("event_blacksmith_intro");
	}


	override
	public string txtIntroRain()
	{
		return TextManager.GetText("event_blacksmith_intro");
	}
	
	override
	public string txtIntroNight()
	{
		return TextManager.GetText("event_blacksmith_intro");
	}
}
