/*
 * Defines a snowy castle with random fights and quests turned off. Its choose step hands back a
 * new hard-difficulty EventCastleSnow1. The rain and night intros reuse the plain castle intro
 * text.
 */
using UnityEngine;

[System.Serializable]
public class EventCastleSnow: EventCivilian
{
	public EventCastleSnow(): base()
	{
		eventID = EventLibrary.EVT_ID.CASTLE_SNOW;

		building = EventLibrary.BUILDING.CASTLE_NEUTRAL;

		title = TextManager.GetText ("story_castle_location");
		
		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;
		
		canHaveFight = false;
		canHaveQuest = false;
	}

	public override EventHouse choose()
	{
		EventHouse evt = new EventCastleSnow1();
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
