/*
 * Defines a castle building whose choose step hands back a new hard-difficulty
 * EventCastleCampaign1 in its place. That subclass adds a castle fight only on floor 2. Winning
 * the fight raises the castle counter kept in WorldFloorStore and runs the castle loot action. The
 * parent turns off random fights and quests, and the rain and night intros reuse the plain intro
 * text.
 */
using UnityEngine;

[System.Serializable]
public class EventCastleCampaign: EventCivilian
{
	public EventCastleCampaign(): base()
	{
		eventID = EventLibrary.EVT_ID.CASTLE_CAMPAIGN;

		building = EventLibrary.BUILDING.CASTLE_NEUTRAL;
		
		title = TextManager.GetText ("story_castle_location");

		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;

		canHaveFight = false;
		canHaveQuest = false;
	}

	public override EventHouse choose()
	{
		EventHouse evt = new EventCastleCampaign1();
		evt.difficulty = HexaEvent.DIFFICULTY.HARD;
		
		return evt;
	}

	public override string txtIntro()
	{
		return TextManager.GetText ("event_castle_evil_intro");
	}

	public override string txtIntroRain()
	{
		return txtIntro ();
	}
	
	public override string txtIntroNight()
	{
		return txtIntro ();
	}
}

[System.Serializable]
public class EventCastleCampaign1: EventCastleCampaign
{
	public EventCastleCampaign1(): base()
	{
		
	}

	public override void create()
	{
		difficulty = HexaEvent.DIFFICULTY.HARD;

		// The group, and with it the fight option, is added only on floor 2; false means the
		// group's own extra actions are not offered.
		if(WorldFloorStore.GetInstance().floorCurrent == 2)
		{
			addUnitGroup(new UnitGroupCastleFloor2(),null,false);
		}
		
		base.create();
	}

	/// <summary>
	/// Replaces the EventHouse win screen: the loot action with its custom caption is shown
	/// directly instead of the conclusion dialog.
	/// </summary>
	public override void endFightWin()
	{
		// okay we goo
		WorldFloorStore.GetInstance().nbCastleOK++;
	
		actLoot.txtLootCustom = TextManager.GetText ("event_castle_evil_opt1_res1");
		actLoot.setLoot(new EventLootCastle());
		actLoot.execute();
	}

	public override string txtEnter()
	{
		return TextManager.GetText ("event_castle_evil_opt1");
	}
}
