/*
 * Defines the neutral castle building and the hard encounter it opens. EventCastleTown sets the
 * castle building, title and interior tileset, and turns off fights and quests for itself. Its
 * choose() always returns a new EventCastleTown1 marked hard. On floor 3 or 4 that event adds the
 * matching castle unit group before base setup. On victory it increments nbCastleOK and runs
 * castle loot.
 */
using UnityEngine;
using System;
using static EventLibrary;

[System.Serializable]
public class EventCastleTown : EventCivilian {

	public EventCastleTown () : base()
	{
		eventID = EventLibrary.EVT_ID.CASTLE_TOWN;

		building = BUILDING.CASTLE_NEUTRAL;
		title = TextManager.GetText("story_castle_location");
		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;
		canHaveFight = false;
		canHaveQuest = false;
	}

	public override EventHouse choose ()
	{
		EventHouse intern = new EventCastleTown1();
		intern.difficulty = HexaEvent.DIFFICULTY.HARD;
		return intern;
	}

	public override string txtIntro ()
	{
		return TextManager.GetText("event_castle_evil_intro");
	}

	public override string txtIntroRain ()
	{
		// Rain and night variants reuse the plain intro text.
		return txtIntro();
	}

	public override string txtIntroNight ()
	{
		return txtIntro();
	}
}

[System.Serializable]
public class EventCastleTown1 : EventCastleTown {
	
	public EventCastleTown1() : base() {
		
	}
	
	public override void create ()
	{
		difficulty = HexaEvent.DIFFICULTY.HARD;

		if (WorldFloorStore.GetInstance().floorCurrent == 3){
		   addUnitGroup(new UnitGroupCastleFloor3(), null, false);
		}
		if (WorldFloorStore.GetInstance().floorCurrent == 4){
			addUnitGroup(new UnitGroupCastleFloor4(), null, false);
		}
		
		base.create ();
	}
	
	public override void endFightWin ()
	{
		WorldFloorStore.GetInstance ().nbCastleOK ++;
		
		actLoot.txtLootCustom = TextManager.GetText("event_castle_evil_opt1_res1");
		actLoot.setLoot(new EventLootCastle());
		actLoot.execute();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_castle_evil_opt1");
	}
}
