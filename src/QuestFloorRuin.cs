using UnityEngine;
using System;

//-----------------------------------------------------------------
[System.Serializable]
public class QuestFloorRuin : Quest
{
    /// <summary>
    /// Ruin region: ruin tileset, bear and guard fights.
    /// </summary>
    public QuestFloorRuin()
    {
        floorType = GameConfig.FloorType.Ruin;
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
        availableTileset.Add(TilesetLibrary.TILESET.RUINFOREST);

        //--------------------
        // 1 search events	
        QuestBuildingSettings buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NATURE_SEARCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_SEARCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.RUIN_SEARCH);

        //how many search events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventSearch;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 2 common events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_GENERIC);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NATURE_GENERIC);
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

        // Rare pair for the ruin region.
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.RUIN_OLDCASTLE);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.MILITARY_CONVOY);
        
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
        // Epic slot for the ruin region.
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.EPIC_RIFT);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventEpic;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //-----------------
        //How many Fight comparing to other buildings		
        nbEnemiesInFloorOnMap = getFloor().nbFight;
        enemiesAvailableOnMap.Add(typeof(EventFightBear).ToString());
        enemiesAvailableOnMap.Add(typeof(EventFightGuards).ToString());
        //-----------------
    }
}
