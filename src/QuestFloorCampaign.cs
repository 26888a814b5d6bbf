using UnityEngine;
using System;

//-----------------------------------------------------------------
// #CAMPAGNE
[System.Serializable]
public class QuestFloorCampaign : Quest
{
	/// <summary>
	/// Only sets the floor type; all map rules are filled in setup().
	/// </summary>
	public QuestFloorCampaign()
	{		
		floorType = GameConfig.FloorType.Campaign;
	}

	//common setup rules 
	public override void setup()
	{
        //map dimensions
        mapBottom = getFloor().mapBottom;
        // Bounds, blocked space, retry limits and building total are read from the current floor,
        // so each region only chooses content, not size.
        mapTop = getFloor().mapTop;
        mapLeft = getFloor().mapLeft;
        mapRight = getFloor().mapRight;

        //buildings dimensions
        blockedTotal = getFloor().blockedTotal;

        //tries to avoid blocked space
        nbTriesToAvoidBlockedMax = getFloor().nbTriesToAvoidBlockedMax;

        //tries to avoid neighboors space
        nbTriesToAvoidNeighboorsMax = getFloor().nbTriesToAvoidNeighboorsMax;
        
		//number of tiles 
        buildingTotal = getFloor().nbBuildingsTotal;
		
		//tileset
        availableTileset.Add(TilesetLibrary.TILESET.LANDFOREST);
		
		//--------------------
		// 1 search events		
        QuestBuildingSettings buildingSettings = new QuestBuildingSettings();
        // Each entry is one candidate kind for the search slots; the count below says how many of
        // these the floor gets, not how many per kind.
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.CIVILIAN_SEARCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_SEARCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NATURE_SEARCH);

        //how many search events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventSearch;

        // Groups are added in a fixed order; the total of all nbPerFloor values is set by the
        // floor, alongside buildingTotal.
        buildingsAvailable.Add(buildingSettings);		
		//--------------------

        //--------------------
        // 2 common events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.CIVILIAN_GENERIC);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_GENERIC);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NATURE_GENERIC);

        //how many common events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventCommonSpecial;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 3 tavern events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.TAVERN_GENERIC);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbTavern;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 4 blacksmith events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.BLACKSMITH);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbBlacksmith;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 5 rare events
        buildingSettings = new QuestBuildingSettings();

        // Rare group for the forest campaign; its pair differs per region while the tavern,
        // blacksmith and monolith groups stay the same.
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NATURE_HIDDENFOREST);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.CIVILIAN_WINDMILL);
        
        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventRare;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 6 monolith events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.OCCULT_MONOLITH);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventMonolith;

        buildingsAvailable.Add(buildingSettings);
        //--------------------
        
        //--------------------
        // 7 epic events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.EPIC_TOMBOFFALLENHEROES);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventEpic;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //-----------------
        //How many Fight comparing to other buildings		
        nbEnemiesInFloorOnMap = getFloor().nbFight;
        // Enemies are stored by type name string, so a renamed fight class must be renamed here
        // too.
        enemiesAvailableOnMap.Add(typeof(EventFightWolves).ToString());
        enemiesAvailableOnMap.Add(typeof(EventFightGuards).ToString());
		//-----------------
	}
}
