/*
 * Run state for the world map: eight numbered floors plus a necropolis floor with id 30, the
 * current floor number, and the list of active quests. newWorld builds every floor, sets its
 * building and event counts with the initFloor methods and the random setupFloor, then picks a
 * mercenary quest and one special NPC. Moving between floors goes through setNextFloor or the
 * necropolis setters, and each of them calls checkQuests so that quests whose destination is
 * behind the player are removed. save and loadSave move a WorldFloorStoreIOS snapshot to and from
 * "worldfloorstore.txt" in the player save path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class WorldFloorStore : MonoBehaviour
{
	/// <summary>
	/// Each floor left through setNextFloor, setNecropolisFloor or setNecropolisFloorEndQuest is
	/// appended here; 8 is only the initial capacity.
	/// </summary>
	public List<WorldFloor> floorVisited = new List<WorldFloor>(8);
	
	public List<string> eventsIncluded = new List<string>();
	
	public WorldFloor floor1;
	public WorldFloor floor2;
	public WorldFloor floor3;
	public WorldFloor floor4;
	public WorldFloor floor5;
	public WorldFloor floor6;
	public WorldFloor floor7;
	public WorldFloor floor8;
	
	[OptionalField]
	public WorldFloor floorNecropolis;
	
	/// <summary>
	/// Holds 1 to 8 for the numbered floors, or 30 while on the necropolis floor.
	/// </summary>
	public int floorCurrent = 1;
	
	/// <summary>
	/// Stays -1 until newWorld sets it to 8. canBeQuest uses it to refuse quests on the last floor.
	/// </summary>
	public int nbFloor = -1;
	
	/// <summary>
	/// Quest budget for the run; canBeQuest lowers it by one each time it grants a quest.
	/// </summary>
	public int nbQuestByGame = 1;

	public Quest currentQuest;
    [OptionalField]
	public int npcSpecialMerchant;
	
    public BattleConfig.UnitType unitQuest = BattleConfig.UnitType.None;

	public int floorChiefThief = 4;

	[OptionalField]
	public NPC_SPECIAL npcSpecial = NPC_SPECIAL.Jester;
	
	[OptionalField]
	public bool canLootExodia;
	
	[OptionalField]
	public int nbCastleOK = 0;
	
	public List<WorldFloorQuest> currentQuests = new List<WorldFloorQuest>();
	
	[OptionalField()]
    public bool questNecropolisActive;
	
	[OptionalField()]
    public bool questNecropolisMaldaActive;
	
	/// <summary>
	/// newWorld picks one value at random, and that value decides which special NPC flag is set on
	/// which floor.
	/// </summary>
	public enum NPC_SPECIAL : int{
		Jester,
		Banker,
		BountyHunter,
		Menestrel,
	}

	/// <summary>
	/// File.Create overwrites the previous store file, so only the latest snapshot is kept.
	/// </summary>
	public void save(){
        
        WorldFloorStoreIOS store = new WorldFloorStoreIOS(this);
        var binaryFormatter = new BinaryFormatter ();
        FileStream file = File.Create (Singleton<GameSave>.Instance.getPathPlayer()+"/worldfloorstore.txt");
        
        binaryFormatter.Serialize(file, store);
        file.Close ();
        Debug.Log ("Save WorldFloorStore");
    }
	
	/// <summary>
	/// FileMode.Open throws when no store file exists, so this must only run once save has been
	/// called for this player.
	/// </summary>
	public void loadSave(){
        var binaryFormatter = new BinaryFormatter ();
        FileStream file = File.Open (Singleton<GameSave>.Instance.getPathPlayer ()+"/worldfloorstore.txt", FileMode.Open);
        
        WorldFloorStoreIOS data = (WorldFloorStoreIOS)binaryFormatter.Deserialize (file);
        file.Close ();
        data.load (this);

        Debug.Log ("Load WorldFloorStore");
	}
	
	/// <summary>
	/// There is no fallback here: if the "Player" object has no WorldFloorStore, this returns null.
	/// </summary>
	public static WorldFloorStore GetInstance(){
		return GameObject.FindGameObjectWithTag("Player").GetComponent<WorldFloorStore>();
	}
	
	public void reset(){
		
	}
	
	/// <summary>
	/// Creates all floors again, then runs each initFloor on its floor, because each one sets that
	/// floor's counts and some read MetaGame unlock state. Then it chooses the mercenary quest and
	/// the special NPC and resets the current floor and the necropolis quest flags.
	/// </summary>
	public void newWorld(){
		unitQuest = BattleConfig.UnitType.None;
        
		nbFloor = 8;
		
		floor1 = null;
		floor2 = null;
		floor3 = null;
		floor4 = null;
		floor5 = null;
		floor6 = null;
		floor7 = null;
		floor8 = null;
        
        currentQuests.Clear();
		
		floor1 = new WorldFloor (GameConfig.FloorType.Campaign, 1);
		floor2 = new WorldFloor (GameConfig.FloorType.Campaign, 2);
		floor3 = new WorldFloor (GameConfig.FloorType.Town, 3);
		floor4 = new WorldFloor (GameConfig.FloorType.Town, 4);
		floor5 = new WorldFloor (GameConfig.FloorType.Mountain, 5);
		floor6 = new WorldFloor (GameConfig.FloorType.Mountain, 6);
		floor7 = new WorldFloor (GameConfig.FloorType.Ruin, 7);
		floor8 = new WorldFloor (GameConfig.FloorType.Castle, 8);
        // The id 30 matches the case 30 branches of getFloorCurrent and getExit, and the check in
        // checkQuests.
        floorNecropolis = new WorldFloor (GameConfig.FloorType.Necropolis, 30);
		
		initBase ();
		initFloor1 (floor1);
		initFloor2 (floor2);
		initFloor3 (floor3);
		initFloor4 (floor4);
		initFloor5 (floor5);
		initFloor6 (floor6);
		initFloor7 (floor7);
		initFloor8 (floor8);
		initNecropolisFloor (floorNecropolis);
        
        // A mercenary quest is set up only if a locked unit remains and
        // GameConfig.UNLOCK_MERCENARIES is off; otherwise unitQuest stays None.
        BattleConfig.UnitType unit = MetaGame.GetInstance().getFirstLockedUnit();
        
        BattleConfig.UnitType unitQuestChosen = BattleConfig.UnitType.None;
        int floorQuest = 0;
        if (unit != BattleConfig.UnitType.None && !GameConfig.UNLOCK_MERCENARIES) {
            unitQuestChosen = unit;
            floorQuest = EventQuestMercenary.getFloorByType(unitQuestChosen);
        }
        
        unitQuest = unitQuestChosen;
        
        // A floor number of 0 means the unit has no quest floor, so no floor count is raised.
        if(unitQuestChosen != BattleConfig.UnitType.None && floorQuest != 0){
            Debug.LogWarning("Quest choose : "+unitQuestChosen);
            Debug.LogWarning("Quest floor : "+floorQuest);
            getFloorCurrent(floorQuest).nbQuestMercenaries++;
        }
        
        npcSpecialMerchant = RandomConfig.Range(5, 8);
		
		npcSpecial = EnumUtils.random<NPC_SPECIAL>();
		// Banker and BountyHunter always use floors 3 and 5; Jester and Menestrel take a random
		// floor drawn from Range(3, 6).
		switch(npcSpecial){
			case NPC_SPECIAL.Jester:
				getFloorCurrent(RandomConfig.Range(3, 6)).hasJester = true;
			break;
			case NPC_SPECIAL.Banker:
				getFloorCurrent(3).hasBankerBegin = true;
			break;
			case NPC_SPECIAL.BountyHunter:
				getFloorCurrent(5).hasBountyHunter = true;
			break;
			case NPC_SPECIAL.Menestrel:
				getFloorCurrent(RandomConfig.Range(3, 6)).hasMenestrel = true;
			break;
		}
        
		floorCurrent = 1;
		
		// canLootExodia is true only when the draw from Range(0, 4) is 0.
		if(RandomConfig.Range(0, 4) == 0){
			canLootExodia = true;
		}else{
			canLootExodia = false;
		}
        
        questNecropolisActive = false;
        questNecropolisMaldaActive = false;
		nbCastleOK = 0;
	}
	
	/// <summary>
	/// A quest needs all four conditions: a floor other than the last, a house that allows quests,
	/// budget left, and a random draw of 0. Only a granted quest uses up budget; a refusal changes
	/// nothing.
	/// </summary>
	public bool canBeQuest(EventHouse house){
		if(floorCurrent != nbFloor && house.canHaveQuest && nbQuestByGame > 0 && RandomConfig.Range(0, 8) == 0){
			nbQuestByGame--;
			return true;
		}else{
			return false;
		}
	}
    
    public WorldFloor getFloorCurrent(){
		return getFloorCurrent(floorCurrent);
    }
	
	/// <summary>
	/// Any number without a case falls back to floor1, so for example 9 or 0 returns floor1.
	/// </summary>
	public WorldFloor getFloorCurrent(int nb){
		switch (nb) {
		case 1:
			return floor1;
		case 2:
			return floor2;
		case 3:
			return floor3;
		case 4:
			return floor4;
		case 5:
			return floor5;
		case 6:
			return floor6;
		case 7:
			return floor7;
		case 8:
			return floor8;
        case 30:
            return floorNecropolis;
		default:
			return floor1;
		}
	}
	
	public GameConfig.FloorType getFloorCurrentType(){
		return getFloorCurrent().floorType;
	}
    
	public WorldFloor getExit(){
        return getExit(0);
	}
	
	/// <summary>
	/// On floor 8 the exit is always floor8 itself. Otherwise floorCurrent+nb is mapped to the
	/// floor after it, so floor 3 with nb 0 gives floor4. A sum of 30, such as from the necropolis
	/// with nb 0, gives floorNecropolis, and sums with no case give floor1.
	/// </summary>
	public WorldFloor getExit(int nb){
        if(floorCurrent == 8){
            return floor8;
        }
		switch (floorCurrent+nb) {
		case 1:
			return floor2;
		case 2:
			return floor3;
		case 3:
			return floor4;
		case 4:
			return floor5;
		case 5:
			return floor6;
		case 6:
			return floor7;
		case 7:
			return floor8;
        case 30:
            return floorNecropolis;
		default:
			return floor1;
		}
	}
	
	/// <summary>
	/// Only the eight numbered floors are listed; the necropolis is left out, and the entries are
	/// null before newWorld runs.
	/// </summary>
	public List<WorldFloor> getFloors(){
		List<WorldFloor> floors = new List<WorldFloor> ();
		floors.Add (floor1);
		floors.Add (floor2);
		floors.Add (floor3);
		floors.Add (floor4);
		floors.Add (floor5);
		floors.Add (floor6);
		floors.Add (floor7);
		floors.Add (floor8);
		return floors;
	}
	
	/// <summary>
	/// The floor is recorded before the number changes, so the list gets the floor being left.
	/// checkQuests must run afterwards so it compares against the new floor.
	/// </summary>
	public void setNextFloor(){
		floorVisited.Add (getFloorCurrent ());
		floorCurrent++;
            checkQuests();
	}
    
    public void setNecropolisFloor(){
        floorVisited.Add (getFloorCurrent ());
		floorCurrent = 30;
            checkQuests();
    }
    
    /// <summary>
    /// Returns to floor 3 without adding the necropolis to floorVisited.
    /// </summary>
    public void setNecropolisFloorEnd(){
		floorCurrent = 3;
            checkQuests();
    }
	
	/// <summary>
	/// Same steps as setNecropolisFloor: record the floor being left, move to 30, then check
	/// quests.
	/// </summary>
	public void setNecropolisFloorEndQuest(){
		floorVisited.Add (getFloorCurrent ());
		floorCurrent = 30;
		checkQuests();
    }
    
    /// <summary>
    /// Leaves the necropolis for floor 7, again without recording it as visited.
    /// </summary>
    public void setNecropolisFloorEndEndQuest(){
		floorCurrent = 7;
            checkQuests();
    }
	
	public void initBase(){
	}
	
	/// <summary>
	/// Makes total random draws against cumulative thresholds: common, then rare, monolith and
	/// epic. Rare, monolith and epic are capped at 1 per floor, and a repeat draw of one of them
	/// becomes an extra common special instead. A draw at or above the sum of the four percentages
	/// adds nothing. Only nbEventCommonSpecial is reset here. With a total of 0 or less, the loop
	/// does not run.
	/// </summary>
	public void setupFloor(WorldFloor floor, int total, int pEpic, int pMonolith, int pRare, int pCommon){
		floor.nbEventCommonSpecial = 0;
		for(int i = 0; i < total; i++){
			// Example with pCommon 84, pRare 10, pMonolith 3, pEpic 3: a draw of 90 is at least 84
			// but below 94, so it gives a rare event.
			int val = RandomConfig.Range(0, 100);
			
			if(val < pCommon){
				floor.nbEventCommonSpecial++;
			}else if(val < pCommon+pRare){
				if(floor.nbEventRare == 1){
					floor.nbEventCommonSpecial++;
				}
				floor.nbEventRare = 1;
			}else if(val < pCommon+pRare+pMonolith){
				if(floor.nbEventMonolith == 1){
					floor.nbEventCommonSpecial++;
				}
				floor.nbEventMonolith = 1;
			}else if(val < pCommon+pRare+pMonolith+pEpic){
				if(floor.nbEventEpic == 1){
					floor.nbEventCommonSpecial++;
				}
				floor.nbEventEpic = 1;
			}
		}
		Debug.Log("nbEventCommonSpecial "+floor.nbEventCommonSpecial);
		Debug.Log("nbEventRare "+floor.nbEventRare);
		Debug.Log("nbEventMonolith "+floor.nbEventMonolith);
		Debug.Log("nbEventEpic "+floor.nbEventEpic);
	}
	
	/// <summary>
	/// Floor 1 uses fixed counts and no random events; nbBuildingsTotal is 0 + 1 + 2 = 3, a
	/// blacksmith and two search events.
	/// </summary>
	public void initFloor1(WorldFloor floor){
        floor.mapBottom = 2;
        floor.mapTop = 4;
		floor.mapLeft = 2;
		floor.mapRight = 5;
        floor.blockedTotal = 0;
		floor.nbTriesToAvoidBlockedMax = 0;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        floor.nbTavern = 0;
        floor.nbBlacksmith = 1;
        floor.nbFight = 1;
        floor.nbEventCommonSpecial = 0;
        floor.nbEventSearch = 2;
        floor.nbBuildingsTotal = floor.getNbBuildings ();
	}
	
	public void initFloor2(WorldFloor floor){
		floor.mapBottom = 2;
		floor.mapTop = 5;
		floor.blockedTotal = 0;
		floor.nbTriesToAvoidBlockedMax = 6;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        
		// Floor 2 has four fewer building slots than the standard WorldConfig.nbBuildingPerFloor.
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor - 4;
    	floor.nbBuildingsTotal = nbBuildingPerFloor;
		
		floor.nbCastle = 1;
        
        // The necropolis vortex appears here only with the full game and when MetaGame allows the
        // Necropolis content.
        if(Singleton<PlatformLibrary>.Instance.engine.hasFullGame() && MetaGame.GetInstance().canHaveDLCNecropolis()){
            floor.nbVortexNecropolis = 1;
        }
        
		floor.nbTavern = 1;
        floor.nbBlacksmith = 1;
        floor.hasLordWolf = true;
        floor.nbFight = 2;
        floor.nbEventSearch = 4;
        
        // The random event draws fill the slots left after the fixed buildings, with 50% common,
        // 30% rare and 20% epic.
        setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 20, 0, 30, 50);
        // The final total leaves out the castle, tavern and vortex, so it counts only the other
        // placed buildings.
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	public void initFloor3(WorldFloor floor){
		floor.mapBottom = 2;
		floor.mapTop = 6;
		floor.blockedTotal = WorldConfig.blockedTotal;
		floor.nbTriesToAvoidBlockedMax = 6;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor;
    	floor.nbBuildingsTotal = nbBuildingPerFloor;
		
		floor.hasShear = true;
        floor.nbCastle = 1;
		floor.nbTavern = 1;
        floor.nbBlacksmith = 1;
		floor.nbFight = 3;
		floor.nbEventSearch = 6;
		
		// With a castle, tavern and blacksmith and 6 search events, getNbBuildings is 9, so
		// nbBuildingPerFloor - 9 random draws are made.
		setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 3, 3, 10, 84);
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	public void initFloor4(WorldFloor floor){
		floor.mapBottom = 2;
		floor.mapTop = 6;
		floor.blockedTotal = WorldConfig.blockedTotal;
		floor.nbTriesToAvoidBlockedMax = 6;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor;
    	floor.nbBuildingsTotal = nbBuildingPerFloor;
		
		floor.hasBarka = true;
        floor.nbCastle = 1;
		floor.nbTavern = 1;
        floor.nbBlacksmith = 1;
		floor.nbFight = 4;
		floor.nbEventSearch = 2;
		
		setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 3, 3, 10, 84);
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	public void initFloor5(WorldFloor floor){
		floor.mapBottom = 2;
		floor.mapTop = 6;
		floor.blockedTotal = WorldConfig.blockedTotal;
		floor.nbTriesToAvoidBlockedMax = 6;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor;
    	floor.nbBuildingsTotal = nbBuildingPerFloor;
		
		floor.hasBlackKnight = true;
        floor.nbCastle = 1;
		floor.nbTavern = 1;
        floor.nbBlacksmith = 1;
		floor.nbFight = 3;
		floor.nbEventSearch = 2;
		
		setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 3, 3, 10, 84);
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	public void initFloor6(WorldFloor floor){
		floor.mapBottom = 2;
		floor.mapTop = 6;
		floor.blockedTotal = WorldConfig.blockedTotal;
		floor.nbTriesToAvoidBlockedMax = 6;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor;
    	floor.nbBuildingsTotal = nbBuildingPerFloor;
		
		floor.hasLordBarbarian = true;
        floor.nbTavern = 1;
        floor.nbCastle = 1;
        // On floor 6 the vortex also requires every NPC quest to be unlocked in MetaGame.
        if(MetaGame.GetInstance().canHaveDLCNecropolis() && MetaGame.GetInstance().nPCQuestIsAllUnlocked()){
            floor.nbVortexNecropolis = 1;
        }
		floor.nbBlacksmith = 1;
		floor.nbFight = 4;
		floor.nbEventSearch = 6;
		
		setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 3, 3, 10, 84);
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	public void initFloor7(WorldFloor floor){
        floor.mapBottom = 2;
		floor.mapTop = 6;
		floor.blockedTotal = WorldConfig.blockedTotal;
		floor.nbTriesToAvoidBlockedMax = 6;
		floor.nbTriesToAvoidNeighboorsMax = 0;
        
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor;
    	floor.nbBuildingsTotal = nbBuildingPerFloor;
		
		floor.hasNemesis = true;
        floor.nbCastle = 1;
		floor.nbTavern = 1;
        floor.nbBlacksmith = 1;
		floor.nbFight = 4;
		// The second assignment is the one kept, so floor 7 ends with 3 fights.
		floor.nbFight = 3;
		floor.nbEventSearch = 2;
		
		setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 3, 3, 10, 84);
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	/// <summary>
	/// Floor 8 calls no setupFloor, so it has no random events, and nbBuildingsTotal stays at the
	/// fixed 4.
	/// </summary>
	public void initFloor8(WorldFloor floor){
		floor.mapBottom = 2;
		floor.mapTop = 5;
		floor.mapLeft = 2;
		floor.mapRight = 5;
		floor.blockedTotal = 0;
		floor.nbTriesToAvoidBlockedMax = 0;
		floor.nbTriesToAvoidNeighboorsMax = 0;
		
		int nbBuildingPerFloor = 4;
		floor.nbBuildingsTotal = nbBuildingPerFloor;
		floor.nbTavern = 1;
        floor.nbBlacksmith = 1;
        floor.nbFight = 0;
        floor.nbEventCommonSpecial = 0;
        floor.nbEventSearch = 2;
	}
	
	/// <summary>
	/// The necropolis has no castle, no search events and no mercenary. Its random draws are 88%
	/// common, 10% rare and 2% epic.
	/// </summary>
	public void initNecropolisFloor(WorldFloor floor){
        floor.mapBottom = 2;
        floor.mapTop = 5;
        floor.blockedTotal = 0;
        floor.nbTriesToAvoidBlockedMax = 6;
        floor.nbTriesToAvoidNeighboorsMax = 0;
		int nbBuildingPerFloor = WorldConfig.nbBuildingPerFloor - 4;
        floor.nbBuildingsTotal = nbBuildingPerFloor;
        floor.nbTavern = 1;
        floor.hasMercenary = false;
        floor.nbBlacksmith = 1;
        floor.nbFight = 3;
        floor.nbEventSearch = 0;
        setupFloor (floor, nbBuildingPerFloor - floor.getNbBuildings (), 2, 0, 10, 88);
        floor.nbBuildingsTotal = floor.getNbBuildings () - floor.nbCastle - floor.nbTavern - floor.nbVortexNecropolis;
	}
	
	/// <summary>
	/// The destination is the exit floor at the moment the quest is added. The quest is registered
	/// with WorldMapQuest before it is added to currentQuests.
	/// </summary>
	public void addQuest(EventQuest evt){
        WorldFloorQuest quest = new WorldFloorQuest();
        quest.evt = evt;
        quest.destination = getExit();
        
        WorldMapQuest.GetInstance().addQuest(quest);
        
        currentQuests.Add(quest);
	}
    
    /// <summary>
    /// Quests are removed whose destination id is lower than the current floor id, or whose
    /// destination is the necropolis (30). The index moves forward only when a quest is kept,
    /// because questFail removes the item at position i. Example: on floor 5, a quest to floor 4 is
    /// removed and a quest to floor 6 is kept. On the necropolis every quest is removed.
    /// </summary>
    public void checkQuests(){
        WorldFloor floor = getFloorCurrent();
        int i = 0;
        while(i < currentQuests.Count){
            WorldFloorQuest quest = currentQuests[i];
            if(floor.floorID > quest.destination.floorID){
                questFail(quest);
            }else{
                Debug.LogWarning(quest.destination.floorID);
                if(quest.destination.floorID == 30){
                    questFail(quest);
                }else{
                    i++;
                }
            }
        }
    }
    
    /// <summary>
    /// Quests are matched by event position, not by reference, so a different EventQuest instance
    /// at the same position also matches.
    /// </summary>
    public WorldFloorQuest getQuest(EventQuest evt) {
        foreach (WorldFloorQuest q in currentQuests) {
            if((Vector3)q.evt.position == evt.position) {
                return q;
            }
        }
        return null;
    }
	
	public bool hasQuest(EventQuest evt){
		foreach (WorldFloorQuest q in currentQuests) {
            if((Vector3)q.evt.position == evt.position) {
				return true;
			}
		}
		return false;
	}
	
	public bool hasMaldaQuest(){
		foreach (WorldFloorQuest q in currentQuests) {
			if(q.evt is EventNPCDarkDruid) {
				return true;
			}
		}
		return false;
	}
    
    public void questFail(WorldFloorQuest quest){
        deleteQuest(quest);
    }
    
    /// <summary>
    /// The loop stops after the first match, because removing from currentQuests during foreach
    /// would make the next step of the loop throw.
    /// </summary>
    public void deleteQuest(EventQuest evt){
        foreach (WorldFloorQuest q in currentQuests) {
            if((Vector3)q.evt.position == evt.position) {
                deleteQuest(q);
                break;
            }
        }
    }
    
    /// <summary>
    /// The quest is removed from WorldMapQuest first and then from currentQuests, so both lists
    /// drop it together.
    /// </summary>
    public void deleteQuest(WorldFloorQuest quest){
        GameConfig.DebugLog("QuestDeleted");
        WorldMapQuest.GetInstance().deleteQuest(quest);
        currentQuests.Remove(quest);
    }
}
