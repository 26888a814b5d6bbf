using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Military tower event: picks a random variant and may attach a quest fight.
/// </summary>
[System.Serializable]
public class EventMilitaryGeneric : EventMilitary
{
	/// <summary>
	/// Rebuilt by every EventMilitaryGeneric constructor, subclasses included, so the list is
	/// replaced on each construction rather than accumulated. EventMilitarySearch writes its own
	/// list here. Kept out of serialization so saved events do not carry the type table.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events;
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> quests;

	public EventMilitaryGeneric() : base()
	{
		// Only types listed here can be picked by choose(). There are no numbers 1 to 3;
		// EventMilitaryGeneric9 to 12 derive from EventMilitarySearch and 19, the merchant, is only
		// drawn by the search, so none of them is in the list.
		List<Type> l = new List<Type>();
		l.Add(typeof(EventMilitaryGeneric4));
		l.Add(typeof(EventMilitaryGeneric5));
		l.Add(typeof(EventMilitaryGeneric6));
		l.Add(typeof(EventMilitaryGeneric7));
		l.Add(typeof(EventMilitaryGeneric8));
		l.Add(typeof(EventMilitaryGeneric13));
		l.Add(typeof(EventMilitaryGeneric14));
		l.Add(typeof(EventMilitaryGeneric15));
		l.Add(typeof(EventMilitaryGeneric16));
		l.Add(typeof(EventMilitaryGeneric17));
		l.Add(typeof(EventMilitaryGeneric18));
		l.Add(typeof(EventMilitaryGeneric20));
		events = l;

		// Entries must derive from EventQuest and have a parameterless constructor.
		List<Type> l2 = new List<Type>();
		l2.Add(typeof(EventMilitaryGenericListQuest1));
		l2.Add(typeof(EventMilitaryGenericListQuest2));
		l2.Add(typeof(EventMilitaryGenericListQuest3));
		quests = l2;

		eventID = EventLibrary.EVT_ID.MILITARY_GENERIC;
		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;
		canHaveFight = true;
	}

	public override EventHouse choose()
	{
		// indexDebug forces a specific entry when it is zero or more; otherwise the pick is
		// uniform over events.
		int rd = indexDebug > -1 ? indexDebug : RandomConfig.Range(0,events.Count);
		EventHouse evt = Activator.CreateInstance(events[rd]) as EventHouse;
		// The quest fight is attached to the chosen scene, not to this picker; the quest points
		// back at the building and the building holds the quest.
		if(WorldFloorStore.GetInstance().canBeQuest(this))
		{
			evt.hasFight = true;
			EventQuest evtQuest = Activator.CreateInstance(quests[RandomConfig.Range(0,quests.Count)]) as EventQuest;
			evtQuest.isInBuilding = true;
			evtQuest.building = evt;
			evt.evtFight = evtQuest;
		}
		return evt;
	}

	public override EventLibrary.BUILDING getBuilding()
	{
		// Floor types not listed leave building at whatever value it already had.
		switch(WorldFloorStore.GetInstance().getFloorCurrentType())
		{
		case GameConfig.FloorType.Campaign :
			building = EventLibrary.BUILDING.WATCHTOWER;
			break;
		case GameConfig.FloorType.Town :
			building = EventLibrary.BUILDING.ROUND_TOWER;
			break;
		case GameConfig.FloorType.Ruin :
		case GameConfig.FloorType.Castle :
			building = EventLibrary.BUILDING.OUTPOST;
			break;
		}
		return base.getBuilding();
	}

	public override string getTitle()
	{
		// title is only overwritten for the three known buildings.
		switch(getBuilding())
		{
		case EventLibrary.BUILDING.WATCHTOWER :
			title = TextManager.GetText("event_title_watchtower");
			break;
		case EventLibrary.BUILDING.ROUND_TOWER :
			title = TextManager.GetText("event_title_roundtower");
			break;
		case EventLibrary.BUILDING.OUTPOST :
			title = TextManager.GetText("event_title_outpost");
			break;
		}
		return base.getTitle();
	}

	public override string txtIntro()
	{
		return TextManager.GetText("event_genmil_intro");
	}
	public override string txtIntroRain()
	{
		return TextManager.GetText("event_genmil_introrain");
	}
	public override string txtIntroNight()
	{
		return TextManager.GetText("event_genmil_intronight");
	}
}
