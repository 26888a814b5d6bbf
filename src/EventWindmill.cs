/*
 * Acts as the windmill civilian event family. The constructor sets the shared identity, prefers
 * the LANDFIELD tileset and disables fights and quests. choose() instantiates one of the five
 * variants in events, and each of them derives from this class, so it inherits this setup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BaseLib.Util;

[Serializable]
public class EventWindmill : EventCivilian {

	[NonSerialized]
	[OptionalField]
	[DoNotSerialize] public static List<Type> events = new List<Type>() {
		typeof(EventWindmill1),
		typeof(EventWindmill2),
		typeof(EventWindmill3),
		typeof(EventWindmill4),
		typeof(EventWindmill5)
	};

	public EventWindmill () : base () {
		eventID = EventLibrary.EVT_ID.CIVILIAN_WINDMILL;
		building = EventLibrary.BUILDING.WINDMILL;
		title = TextManager.GetText ("event_windmill_title");
		tilesetPrefered = TilesetLibrary.TILESET.LANDFIELD;
		canHaveFight = false;
		canHaveQuest = false;
	}

	public override EventHouse choose () {
		// A value of indexDebug above -1 forces that variant and must be a valid index. Otherwise
		// RandomConfig.Range(0, events.Count) picks one.
		int e = indexDebug > -1 ? indexDebug : RandomConfig.Range (0, events.Count);
		EventHouse retEvt = Activator.CreateInstance(events[e]) as EventHouse;
		return retEvt;
	}
	
	public override string txtIntro () {
		return TextManager.GetText ("event_windmill_intro");	
	}
	
	/// <summary>
	/// The rain and night intros both return the variant's txtEnter() text.
	/// </summary>
	public override string txtIntroRain () {
		return txtEnter ();
	}
	
	public override string txtIntroNight () {
		return txtEnter ();
	}
}
