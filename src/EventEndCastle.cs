/*
 * Builds the final castle building. create links a final boss fight event back to this house and
 * sets hasFight before base.create. That lets EventHouse create and place the fight. Unless entry
 * is already marked done, the skipped intro leads dispatch to disOutside, which hands control to
 * the boss fight's dispatch.
 */
using UnityEngine;

[System.Serializable]
public class EventEndCastle: EventHouse
{
	public EventEndCastle(): base()
	{
		title = TextManager.GetText ("story_castle_title");
		building = EventLibrary.BUILDING.CASTLE_BOSS;
		tilesetPrefered = TilesetLibrary.TILESET.RUINCASTLE;

		offsetXLabel = 3.86f;
		offsetYLabel = 11.1f;

		canHaveFight = false;
		canHaveQuest = false;
		
		battleTileset = TilesetLibrary.TILESET.CASTLE_INTERIOR;
	}

	public override void create()
	{		
		EventFightFinalDukeBoss evt = new EventFightFinalDukeBoss();
		evt.isInBuilding = true;
		evt.building = this;

		evtFight = evt;
		hasFight = true;

		actEnter.skip = true;
		skipIntro = true;
		
		base.create();
	}
}
