using UnityEngine;
using System;

//-----------------------------------------------------------------
// #NECROPOLIS
[System.Serializable]
public class QuestFloorNecropolisEndQuest : Quest
{
    /// <summary>
    /// Not saved; set in setFixedEvents and read back in setEvents.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
    private EventNCPQuestStart startEventQuest;

    /// <summary>
    /// Same Necropolis floor type as the first necropolis floor.
    /// </summary>
    public QuestFloorNecropolisEndQuest()
    {
        floorType = GameConfig.FloorType.Necropolis;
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
        availableTileset.Add(TilesetLibrary.TILESET.NECROPOLIS);
        availableTileset.Add(TilesetLibrary.TILESET.NECROPOLIS_FIELD);
        availableTileset.Add(TilesetLibrary.TILESET.NECROPOLIS_GRAVE);

        //--------------------
        // 2 common events
        QuestBuildingSettings buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_RUINED_CHURCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_CRYPT);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_SWAMPS);

        //how many common events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventCommonSpecial;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 3 rare/special events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_BARN);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_HAUNTED_MANOR);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventRare;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 4 tavern events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.TAVERN_GENERIC);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbTavern;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 5 blacksmith events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.BLACKSMITH);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbBlacksmith;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //--------------------
        // 6 epic events
        buildingSettings = new QuestBuildingSettings();
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_EPIC_EVIL_DEN);

        //how many events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventEpic;

        buildingsAvailable.Add(buildingSettings);
        //--------------------

        //-----------------
        //How many Fight comparing to other buildings		
        nbEnemiesInFloorOnMap = getFloor().nbFight;
        // Only skeletons fight on the map here.
        enemiesAvailableOnMap.Add(typeof(EventFightSkeleton).ToString());
        //-----------------
    }

    public override void setFixedEvents()
    {
        base.setFixedEvents();

        startEventQuest = null;

        // The end-quest start event is always added, so setEvents never takes the early return
        // here.
        startEventQuest = new EventNCPEndQuestStart();
        startEvents.Add(startEventQuest);
    }

    public override void setEvents()
    {
        base.setEvents();

        endEvents.Clear();
        // Uses its own exit event in place of the first necropolis exit.
        endEvents.Add(new EventNecropolisVortexStartExitEndQuest());

        //dont add an event start quest = no start quest!
        if (startEventQuest == null)
            return;

        QuestPatternStep step = getAvailableStepInitWithoutStartAndEndAndBlacksmithWithEvent();

        WorldFloorQuest questDest = new WorldFloorQuest();
        questDest.destination = WorldFloorStore.GetInstance().getFloorCurrent();

        HexaEvent endEvent = null;
        // The chosen step's events are replaced by the single end event.
        step.hEvents.Clear();
        endEvent = new EventNCPEndQuestEnd();
        step.hEvents.Add(endEvent);

        // Links the start event to its end event on this floor.
        questDest.evtDestination = endEvent;

        startEventQuest.quest = questDest;
    }

    /// <summary>
    /// Same search as the necropolis floor: it loops until a step fits and never returns if none
    /// does.
    /// </summary>
    public QuestPatternStep getAvailableStepInitWithoutStartAndEndAndBlacksmithWithEvent()
    {
        QuestPatternStep step = null;

        bool mustRedoSearch = true;
        while (mustRedoSearch == true)
        {
            mustRedoSearch = false;

            //go where there is no needs but path is ok in any case
            step = steps[RandomConfig.Range(0, steps.Count)];

            //avoid start step
            if (step.isStartStep == true)
            {
                mustRedoSearch = true;
                continue;
            }

            //avoid end step
            if (step.isEndStep == true)
            {
                mustRedoSearch = true;
                continue;
            }

            //avoid no event
            if (step.hEvents.Count == 0)
            {
                mustRedoSearch = true;
                continue;
            }

            //check step events content
            foreach (HexaEvent evt in step.hEvents)
            {
                //if blacksmith, avoid
                if (evt is EventBlacksmith)
                {
                    mustRedoSearch = true;
                    break;
                }
            }

            //step -> next potential tile
            if (mustRedoSearch == true)
            {
                continue;
            }
        }
        return step;
    }
}
