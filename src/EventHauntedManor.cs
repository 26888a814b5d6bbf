/*
 * Serves as the shared base for the haunted-manor encounters and mirrors the crypt base. Each
 * variant constructor first runs this constructor, which rebuilds the static list of four variant
 * types and sets the event id, the tileset and the fight flag. choose returns a new instance of
 * the variant at a random or debug-forced index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EventHauntedManor : EventCivilian
{
	[System.NonSerialized][DoNotSerialize]
	public static List<System.Type> events;
	
	public EventHauntedManor() {
		// Static and reassigned on each construction of this class or any subclass, always with
		// the same four types.
		events = new List<System.Type>(){
			typeof(EventHauntedManor1),
			typeof(EventHauntedManor2),
			typeof(EventHauntedManor3),
			typeof(EventHauntedManor4)
		};

		eventID = EventLibrary.EVT_ID.NECRO_HAUNTED_MANOR;

		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;
		canHaveFight = true;
	}
	
	public override EventHouse choose()
	{
		// A debug index overrides the random pick and has to lie within 0 to 3, or the list lookup
		// throws.
		int i = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);

		// The `as` cast returns null if the listed type is not an EventHouse.
		EventHouse evenInst = System.Activator.CreateInstance(events[i]) as EventHouse;

		return evenInst;
	}

	public override EventLibrary.BUILDING getBuilding()
	{
		// building is assigned first so that the base method runs with the manor value already
		// set.
		building = EventLibrary.BUILDING.NECRO_HAUNTED_MANOR;
		return base.getBuilding();
	}
	
	public override string getTitle ()
	{
		title = TextManager.GetText( "event_haunted_manor_name" );
		return base.getTitle();
	}
	
	public override string txtIntro ()
	{
		return TextManager.GetText( "event_manor_intro" );
	}
	
	public override string txtIntroRain ()
	{
		return TextManager.GetText( "event_manor_intro" );
	}
	
	public override string txtIntroNight ()
	{
		return TextManager.GetText( "event_manor_intro" );
	}
}
