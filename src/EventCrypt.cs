/*
 * Serves as the shared base for the crypt encounters: it holds the list of concrete crypt variants
 * and returns one of them on request. Each variant derives from this class, so every variant
 * constructor runs this constructor first. That constructor rebuilds the static list and sets the
 * event id, the tileset and the fight flag. choose then instantiates the variant at a random or
 * debug-forced index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EventCrypt : EventCivilian
{
	[System.NonSerialized][DoNotSerialize]
	public static List<System.Type> events;

	/// <summary>
	/// events is static, so each construction of this class or any subclass replaces the shared
	/// list with a fresh one holding the same nine types.
	/// </summary>
	public EventCrypt() {
		events = new List<System.Type>(){
			typeof(EventCrypt1),
			typeof(EventCrypt2),
			typeof(EventCrypt3),
			typeof(EventCrypt4),
			typeof(EventCrypt5),
			typeof(EventCrypt6),
			typeof(EventCrypt7),
			typeof(EventCrypt8),
			typeof(EventCrypt9)
		};

		eventID = EventLibrary.EVT_ID.NECRO_CRYPT;

		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;
		canHaveFight = true;
	}

	public override EventHouse choose()
	{
		// A non-negative indexDebug bypasses the random pick and must be a valid position (0 to 8
		// for nine types), or events[i] throws.
		int i = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);

		// Activator calls the variant's parameterless constructor; the `as` cast yields null for a
		// type that is not an EventHouse.
		EventHouse evenInst = System.Activator.CreateInstance(events[i]) as EventHouse;

		return evenInst;
	}

	public override EventLibrary.BUILDING getBuilding()
	{
		// building is assigned before delegating, so the base method runs with the crypt value
		// already in place.
		building = EventLibrary.BUILDING.NECRO_CRYPT;
		return base.getBuilding();
	}
	
	public override string getTitle ()
	{
		title = TextManager.GetText( "event_crypt_name" );
		return base.getTitle();
	}
	
	public override string txtIntro ()
	{
		return TextManager.GetText( "event_crypt_intro" );
	}
	
	/// <summary>
	/// The rain and night intros return the same text as the normal intro.
	/// </summary>
	public override string txtIntroRain ()
	{
		return TextManager.GetText( "event_crypt_intro" );
	}
	
	public override string txtIntroNight ()
	{
		return TextManager.GetText( "event_crypt_intro" );
	}
}
