/*
 * Supplies a barn location's building kind, title and intro texts, and picks one of four variant
 * events for it. The constructor fills the shared static list that choose() draws from.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class EventBarn : EventCivilian
{
	[NonSerialized][DoNotSerialize]
	public static List<Type> events;
	
	public EventBarn()
	{
		// The list is static, so each construction replaces it. The variants derive from this
		// class, so creating one in choose() rebuilds the list as well.
		events = new List<Type>();
		events.Add(typeof(EventBarn1));
		events.Add(typeof(EventBarn2));
		events.Add(typeof(EventBarn3));
		events.Add(typeof(EventBarn4));
		
		eventID = EventLibrary.EVT_ID.NECRO_BARN;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		canHaveFight = true;
	}
	
	override public EventHouse choose()
	{
		// An indexDebug of 2 forces EventBarn3, and -1 leaves the pick random.
		var index = this.indexDebug > -1 ? this.indexDebug : RandomConfig.Range(0, events.Count);
		var house = Activator.CreateInstance(events[index]) as EventHouse;
		return house;
	}
	
	override public EventLibrary.BUILDING getBuilding()
	{
		building = EventLibrary.BUILDING.NECRO_BARN;
		return base.getBuilding();
	}
	
	override public string getTitle()
	{
		title = TextManager.GetText("event_watermill_name");
		return base.getTitle();
	}
	
	override public string txtIntro()
	{
		return TextManager.GetText("event_watermill_intro");
	}
	
	override public string txtIntroRain()
	{
		return TextManager.GetText("event_watermill_intro");
	}
	
	override public string txtIntroNight()
	{
		return TextManager.GetText("event_watermill_intro");
	}
}
