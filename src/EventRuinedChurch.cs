/*
 * Base for the ruined-church civilian event. The constructor registers the nine church variant
 * types and fixed event settings. choose() instantiates one variant, either forced by indexDebug
 * or picked at random. Subclasses supply the options and entry text, while this class fixes the
 * building, title and intro texts.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EventRuinedChurch : EventCivilian
{	
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<System.Type> events;

    public EventRuinedChurch() : base()
	{
		List<System.Type > list = new List<System.Type>();
		list.Add(typeof (EventRuinedChurch1));
		list.Add(typeof (EventRuinedChurch2));
		list.Add(typeof (EventRuinedChurch3));
		list.Add(typeof (EventRuinedChurch4));
		list.Add(typeof (EventRuinedChurch5));
		list.Add(typeof (EventRuinedChurch6));
		list.Add(typeof (EventRuinedChurch7));
		list.Add(typeof (EventRuinedChurch8));
		list.Add(typeof (EventRuinedChurch9));
        events = list;

		eventID = EventLibrary.EVT_ID.NECRO_RUINED_CHURCH;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		canHaveFight = true;
	}

	override public EventHouse choose()
	{
		// With indexDebug at 2, events[2] yields EventRuinedChurch3. At -1, RandomConfig picks an
		// index between 0 and events.Count.
		int index = indexDebug>-1?indexDebug:RandomConfig.Range(0, events.Count);
		EventHouse  house = System.Activator.CreateInstance(events[index]) as EventHouse; 
		return house;
	}
	
	override public EventLibrary.BUILDING getBuilding()
	{
		building = EventLibrary.BUILDING.NECRO_RUINED_CHURCH;
		return base.getBuilding();
	}
	
	override public string  getTitle()
	{
        title = TextManager.GetText( "event_church_name" );
        return base.getTitle();
	}
	
	/// <summary>
	/// The normal, rain and night intros all return the same text key.
	/// </summary>
	override public string  txtIntro()
	{ return TextManager.GetText( "event_church_intro" ); }
	
	override public string  txtIntroRain()
	{ return TextManager.GetText( "event_church_intro" ); }

	override public string  txtIntroNight()
	{ return TextManager.GetText( "event_church_intro" ); }
	
}
