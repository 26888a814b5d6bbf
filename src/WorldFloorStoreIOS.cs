/*
 * Serializable snapshot of the world floor store: the eight floors, visited floors, included
 * events, quests, special NPC and quest-unit choices, and several progress flags. The constructor
 * copies them from the store, and load writes the same set back.
 */
using System.Collections.Generic;

[System.Serializable]
public class WorldFloorStoreIOS
{
    public int nbFloor = -1;

    /// <summary>
    /// These starting lists are replaced by the store's own lists in the constructor; the lists are
    /// shared by reference, not copied.
    /// </summary>
    public List<WorldFloor> floorVisited = new List<WorldFloor>(8);
    public List<string> eventsIncluded = new List<string>();

    public Quest currentQuest;

    public WorldFloor floor1;
    public WorldFloor floor2;
    public WorldFloor floor3;
    public WorldFloor floor4;
    public WorldFloor floor5;
    public WorldFloor floor6;
    public WorldFloor floor7;
    public WorldFloor floor8;

    /// <summary>
    /// These initializers are overwritten by the constructor, so only the store's values are saved.
    /// </summary>
    public int floorCurrent = 1;
    public int nbQuestByGame = 1;
    public int floorChiefThief = 4;

    public List<WorldFloorQuest> currentQuests = new List<WorldFloorQuest>();

    public int npcSpecialMerchant;

    public BattleConfig.UnitType unitQuest;
    public WorldFloorStore.NPC_SPECIAL npcSpecial;

    public bool canLootExodia = false;


    /// <summary>
    /// OptionalField lets BinaryFormatter read older files that lack these three fields. They are
    /// then left at their type defaults (0 and false), because field initializers do not run during
    /// deserialization.
    /// </summary>
    [System.Runtime.Serialization.OptionalField ]
    public int nbCastleOK = 0;
    [System.Runtime.Serialization.OptionalField]
    public bool questNecropolisActive = false;
    [System.Runtime.Serialization.OptionalField]
    public bool questNecropolisMaldaActive = false;

    public WorldFloorStoreIOS(WorldFloorStore go)
    {
        currentQuest = go.currentQuest;

        floor1 = go.floor1;
        floor2 = go.floor2;
        floor3 = go.floor3;
        floor4 = go.floor4;
        floor5 = go.floor5;
        floor6 = go.floor6;
        floor7 = go.floor7;
        floor8 = go.floor8;

        nbFloor = go.nbFloor;
        floorVisited = go.floorVisited;
        eventsIncluded = go.eventsIncluded;

        floorCurrent = go.floorCurrent;
        nbQuestByGame = go.nbQuestByGame;
        floorChiefThief = go.floorChiefThief;

        npcSpecialMerchant = go.npcSpecialMerchant;

        currentQuests = go.currentQuests;

        unitQuest = go.unitQuest;
        npcSpecial = go.npcSpecial;

        canLootExodia = go.canLootExodia;

        nbCastleOK = go.nbCastleOK;
        questNecropolisActive = go.questNecropolisActive;

        questNecropolisMaldaActive = go.questNecropolisMaldaActive;
    }

    public void load(WorldFloorStore go)
    {
        // Assigns every saved field back, including the optional ones, which hold defaults when
        // read from older data.
        go.currentQuest = currentQuest;

        go.floor1 = floor1;
        go.floor2 = floor2;
        go.floor3 = floor3;
        go.floor4 = floor4;
        go.floor5 = floor5;
        go.floor6 = floor6;
        go.floor7 = floor7;
        go.floor8 = floor8;

        go.nbFloor = nbFloor;
        go.floorVisited = floorVisited;
        go.eventsIncluded = eventsIncluded;

        go.floorCurrent = floorCurrent;
        go.nbQuestByGame = nbQuestByGame;
        go.floorChiefThief = floorChiefThief;

        go.npcSpecialMerchant = npcSpecialMerchant;

        go.currentQuests = currentQuests;

        go.unitQuest = unitQuest;
        go.npcSpecial = npcSpecial;

        go.canLootExodia = canLootExodia;

        go.nbCastleOK = nbCastleOK;
        go.questNecropolisActive = questNecropolisActive;

        go.questNecropolisMaldaActive = questNecropolisMaldaActive;
    }
}
