using UnityEngine;
using System;

//-----------------------------------------------------------------
[System.Serializable]
public class QuestFloorTown : Quest
{
    /// <summary>
    /// Town region: town tileset and bandit fights only.
    /// </summary>
    public QuestFloorTown()
    {
        floorType = GameConfig.FloorType.Town;
    }

    //common setup rules 
    public override void setup()
    {
        //map dimensions
        mapBottom = getFloor().mapBottom;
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
        availableTileset.Add(TilesetLibrary.TILESET.TOWN);
                
        //--------------------
        // 1 search events		
        QuestBuildingSettings buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.CIVILIAN_SEARCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_SEARCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.RUIN_SEARCH);

        //how many search events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventSearch;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 2 common events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.CIVILIAN_GENERIC);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_GENERIC);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.RUIN_GENERIC);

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

        // Rare pair for the town.
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_PRISON);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.CIVILIAN_MARKETPLACE);
        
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
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.EPIC_SEWER);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventEpic;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //-----------------
        //How many Fight comparing to other buildings		
        nbEnemiesInFloorOnMap = getFloor().nbFight;
        enemiesAvailableOnMap.Add(typeof(EventFightBandits).ToString());
        //-----------------
    }
}
