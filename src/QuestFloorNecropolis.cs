/*
 * Sets up the necropolis floor and wires an optional companion quest across it. setup copies map
 * size and placement limits from getFloor(), then lists the necropolis tilesets, the building
 * event groups and the enemy fights. setFixedEvents picks the quest's start event and keeps it in
 * startEventQuest: the Malda flag decides first, otherwise, for a two-unit army, each unit type
 * whose quest flag is still false is checked. setEvents relies on that field, so it needs
 * setFixedEvents to have run first. It puts a vortex exit and a skeleton king on the end step,
 * then places the matching end event on a random ordinary step that startEventQuest.quest points
 * to.
 */
using UnityEngine;
using System;

//-----------------------------------------------------------------
// #NECROPOLIS
[System.Serializable]
public class QuestFloorNecropolis : Quest
{
    /// <summary>
    /// Set only by setFixedEvents and read by setEvents. [NonSerialized] keeps it out of serialized
    /// data, so a deserialized quest holds null here until setFixedEvents runs again.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
    private EventNCPQuestStart startEventQuest;

    public QuestFloorNecropolis()
    {
        floorType = GameConfig.FloorType.Necropolis;
    }

    //common setup rules 
    public override void setup()
    {
        // Runs on every setup call, before any floor values are read.
        Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_NECROPOLIS");

        //map dimensions
        mapBottom = getFloor().mapBottom;
        // The bounds and the placement limits below come straight from getFloor(); this class only
        // chooses tilesets, event groups and enemies.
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
        // Three tilesets are listed here, where the campaign, mountain, ruin and town floors each
        // list one.
        availableTileset.Add(TilesetLibrary.TILESET.NECROPOLIS_FIELD);
        availableTileset.Add(TilesetLibrary.TILESET.NECROPOLIS_GRAVE);

        //--------------------
        // 2 common events
        QuestBuildingSettings buildingSettings = new QuestBuildingSettings();
        // Unlike the campaign floor, there is no search group and no monolith group; the groups
        // start with these three necropolis events.
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_RUINED_CHURCH);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_CRYPT);
        buildingSettings.eventsID.Add(EventLibrary.EVT_ID.NECRO_SWAMPS);

        //how many common events in the quest floor
        buildingSettings.nbPerFloor = getFloor().nbEventCommonSpecial;

        // The local variable is given a new object after each Add, so every group in
        // buildingsAvailable is a separate instance.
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
        // nbEnemiesInFloorOnMap is set once for the whole list of fight types.
        enemiesAvailableOnMap.Add(typeof(EventFightPeasantNecropolisStart).ToString());
        enemiesAvailableOnMap.Add(typeof(EventFightSkeleton).ToString());
        //-----------------
    }

    /// <summary>
    /// The Malda flag takes priority; otherwise the per-type checks run only when the army holds
    /// exactly two units.
    /// </summary>
    public override void setFixedEvents()
    {
        base.setFixedEvents();

        // Reset so a start event from an earlier call cannot carry into setEvents when no branch
        // below matches.
        startEventQuest = null;

        //check if first necropolis process or second necropolis process
        if (WorldFloorStore.GetInstance().questNecropolisMaldaActive == true)
        {
            //second process (with malda)
            startEventQuest = new EventNCPUnlockMaldaStart();
            // With the Malda flag set, the per-type checks are skipped entirely.
            startEvents.Add(startEventQuest);
        }
        else if (Army.GetInstance().units.Count == 2)
        {
            //first process (checked for each class)

            if (Army.GetInstance().getUnit(BattleConfig.UnitType.SpearMan) != null &&
                MetaGame.GetInstance().ncpQuestSpearman == false)
            {
                // These are independent ifs, not else-ifs. A SpearMan plus Mage army with both
                // flags false adds two start events, and startEventQuest keeps the last one, the
                // Mage start.
                startEventQuest = new EventNCPQuestSpearmanStart();
                startEvents.Add(startEventQuest);
            }           
            // The checks run in a fixed order that setEvents repeats, so the last match here is
            // also the last match there, and the start and end events pair up as long as the army
            // and flags are unchanged in between.
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Archer) != null &&
                MetaGame.GetInstance().ncpQuestBowman == false)
            {
                startEventQuest = new EventNCPQuestBowmanStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Paladin) != null &&
                MetaGame.GetInstance().ncpQuestPaladin == false)
            {
                startEventQuest = new EventNCPQuestPaladinStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.CrossBowMan) != null &&
                MetaGame.GetInstance().ncpQuestCrossbowman == false)
            {
                startEventQuest = new EventNCPQuestCrossbowmanStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.StandardBearer) != null &&
                MetaGame.GetInstance().ncpQuestStandardbearer == false)
            {
                startEventQuest = new EventNCPQuestStandardbearerStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Scout) != null &&
                MetaGame.GetInstance().ncpQuestScout == false)
            {
                startEventQuest = new EventNCPQuestScoutStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Assassin) != null &&
                MetaGame.GetInstance().ncpQuestAssassin == false)
            {
                startEventQuest = new EventNCPQuestAssassinStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Alchimiste) != null &&
                MetaGame.GetInstance().ncpQuestAlchemist == false)
            {
                startEventQuest = new EventNCPQuestAlchemistStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Mage) != null &&
                MetaGame.GetInstance().ncpQuestMage == false)
            {
                startEventQuest = new EventNCPQuestMageStart();
                startEvents.Add(startEventQuest);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.DarkDruid) != null &&
                MetaGame.GetInstance().ncpQuestDarkDruid == false)
            {
                startEventQuest = new EventNCPQuestMaldaStart();
                startEvents.Add(startEventQuest);
            }           
        }
    }

    /// <summary>
    /// Everything after the skeleton king depends on startEventQuest, which only setFixedEvents
    /// assigns.
    /// </summary>
    public override void setEvents()
    {
        base.setEvents();

        // Drops any end events already present, leaving the vortex exit as the only one.
        endEvents.Clear();
        endEvents.Add(new EventNecropolisVortexStartExit());

        //add a necromancer king
        EventNPC necroKing = (EventNPC)Activator.CreateInstance(typeof(EventNPCKingSkeleton));
        if (necroKing != null)
        {
            // The skeleton king goes onto the end step whether or not a companion quest exists.
            getEndPosStep().hEvents.Add(necroKing);
        }

        //dont add an event start quest = no start quest!
        if (startEventQuest == null)
            return;

        // The chosen step is not the start or end step, has events and holds no blacksmith. Its
        // events are replaced below only inside a matching branch.
        QuestPatternStep step = getAvailableStepInitWithoutStartAndEndAndBlacksmithWithEvent();
        
        WorldFloorQuest questDest = new WorldFloorQuest();
        // The destination is the current floor, so the end event sits on the same floor as its
        // start.
        questDest.destination = WorldFloorStore.GetInstance().getFloorCurrent();

        // Stays null when no branch below matches.
        HexaEvent endEvent = null;
        if (WorldFloorStore.GetInstance().questNecropolisMaldaActive == true)
        {
            // The step's existing events are discarded so the end event is the only one on it.
            step.hEvents.Clear();
            
            //second process (Malda)
            endEvent = new EventNCPUnlockMaldaEnd();
            step.hEvents.Add(endEvent);
        }
        else if (Army.GetInstance().units.Count == 2)
        {
            //first process (checked for each class)
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.SpearMan) != null &&
                MetaGame.GetInstance().ncpQuestSpearman == false)
            {
                // Each matching type clears the step again before adding. With two matches, only
                // the last end event remains, the same type whose start event setFixedEvents kept.
                step.hEvents.Clear();

                endEvent = new EventNCPQuestSpearmanEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Archer) != null &&
                MetaGame.GetInstance().ncpQuestBowman == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestBowmanEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Paladin) != null &&
                MetaGame.GetInstance().ncpQuestPaladin == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestPaladinEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.CrossBowMan) != null &&
                MetaGame.GetInstance().ncpQuestCrossbowman == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestCrossbowmanEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.StandardBearer) != null &&
                MetaGame.GetInstance().ncpQuestStandardbearer == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestStandardbearerEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Scout) != null &&
                MetaGame.GetInstance().ncpQuestScout == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestScoutEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Assassin) != null &&
                MetaGame.GetInstance().ncpQuestAssassin == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestAssassinEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Alchimiste) != null &&
                MetaGame.GetInstance().ncpQuestAlchemist == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestAlchemistEnd();
                step.hEvents.Add(endEvent);
            }
            if (Army.GetInstance().getUnit(BattleConfig.UnitType.Mage) != null &&
                MetaGame.GetInstance().ncpQuestMage == false)
            {
                step.hEvents.Clear();

                endEvent = new EventNCPQuestMageEnd();
                step.hEvents.Add(endEvent);
            }
        }
        // Links the start event to this floor and the end event. startEventQuest cannot be null
        // here because of the early return above.
        questDest.evtDestination = endEvent;
        startEventQuest.quest = questDest;
    }

    /// <summary>
    /// Rejection sampling draws random steps until one is neither start nor end, has at least one
    /// event, and has no EventBlacksmith among them. There is no retry limit, so steps must contain
    /// at least one such step or the loop does not end.
    /// </summary>
    public QuestPatternStep getAvailableStepInitWithoutStartAndEndAndBlacksmithWithEvent()
    {
        QuestPatternStep step = null;

        // Starts true so the body runs at least once and step is assigned before the return.
        bool mustRedoSearch = true;
        while (mustRedoSearch == true)
        {
            // Cleared at the top of each pass; any rejection below sets it back and forces a new
            // random pick.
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
                // Empty steps are rejected too, so the chosen step always had at least one event
                // before the caller clears it.
                mustRedoSearch = true;
                continue;
            }

            //check step events content
            foreach (HexaEvent evt in step.hEvents)
            {
                //if blacksmith, avoid
                if (evt is EventBlacksmith)
                {
                    // One blacksmith among several events is enough to reject the step; break ends
                    // the scan early.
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
        // Never null here: the loop only exits after a pick passes every check.
        return step;
    }
}
