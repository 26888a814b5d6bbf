/*
 * Acts as the military convoy event family. The constructor sets the shared identity: event ID,
 * building, title, and no fights or quests. choose() instantiates one of the five variant types in
 * events, and each of them derives from this class, so this constructor runs for it too.
 */
using System;
using System.Collections.Generic;
using BaseLib.Util;

[Serializable]
public class EventConvoy : EventMilitary {

	[NonSerialized]
	[DoNotSerialize] public static List<Type> events = new List<Type>() {
		typeof(EventConvoy1),
		typeof(EventConvoy2),
		typeof(EventConvoy3),
		typeof(EventConvoy4),
		typeof(EventConvoy5)
	};

	public EventConvoy () : base () {
		eventID = EventLibrary.EVT_ID.MILITARY_CONVOY;
		building = EventLibrary.BUILDING.CONVOY;
		title = TextManager.GetText ("event_convoy_title");
		canHaveFight = false;
		canHaveQuest = false;
	}

	public override EventHouse choose () {
		// With indexDebug at -1 or below, the variant is drawn from RandomConfig.Range(0,
		// events.Count). Otherwise indexDebug is used directly, so it must be a valid index into
		// events.
		int e = indexDebug > -1 ? indexDebug : RandomConfig.Range (0, events.Count);
		EventHouse retEvt = Activator.CreateInstance(events[e]) as EventHouse;
		return retEvt;
	}
	
	public override string txtIntro () {
		return TextManager.GetText ("event_convoy_intro");	
	}
	
	/// <summary>
	/// The rain and night intros both return the variant's txtEnter() text, so each variant sets
	/// them through its own override.
	/// </summary>
	public override string txtIntroRain () {
		return txtEnter ();
	}
	
	public override string txtIntroNight () {
		return txtEnter ();
	}
}
