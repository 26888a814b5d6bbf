using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Static tuning values, read straight from anywhere, so a change here affects every caller at
/// once.
/// </summary>
public class WorldConfig : Singleton<WorldConfig>
{
	public static Vector3 size = new Vector3(35.0f, 50.0f, 0.0f);
	public static int areaSize = 1;
	public static int nbDaysToSaveTheKing = 17;

	// Fov in day
	public static float fovMultiplierDay = 1.0f;

	// Fov in night
	public static float fovMultiplierNight = 0.5f;

	// Fov minimal per building
	public static int fieldOfViewBuildingMin = 2;

	// Reveal minimap
	public static bool revealMinimap = false;

	// Reveal blocked tile on the minimap
	public static bool revealMinimapBlocked = false;

	// Disable Enemies
	public static bool disableEnemies = false;

	// Forefined General tiles
	public static List<Vector3> exceptedTileset = new List<Vector3>() {
		new Vector3(0, 0, 0), 
		new Vector3(0, -1, 0), 
		new Vector3(1, -1, 0), 
		new Vector3(1, -2, 0), 
		new Vector3(2, -2, 0), 
		new Vector3(2, -3, 0), 
		new Vector3(3, -3, 0), 

		new Vector3(1, 1, 0), 
		new Vector3(2, 2, 0), 
		new Vector3(3, 3, 0), 
		new Vector3(4, 4, 0), 
		new Vector3(5, 5, 0), 
		new Vector3(6, 6, 0), 
		new Vector3(7, 7, 0), 
		new Vector3(8, 8, 0), 
		new Vector3(9, 9, 0), 
		new Vector3(10, 10, 0), 
		new Vector3(11, 11, 0), 

		new Vector3(4, -2, 0), 
		new Vector3(5, -1, 0), 
		new Vector3(6, 0, 0), 
		new Vector3(7, 1, 0), 
		new Vector3(8, 2, 0), 
		new Vector3(9, 3, 0), 
		new Vector3(10, 4, 0), 
		new Vector3(11, 5, 0), 
		new Vector3(12, 6, 0), 
		new Vector3(13, 7, 0), 
		new Vector3(14, 8, 0), 

		new Vector3(12, 12, 0), 
		new Vector3(15, 9, 0), 
	};

	// Scale local map
	public static float scale = 0.28f;

	// Start Time
	public static int startTime = 3;

	// Morning Hour
	public static float timeMorning = 360.0f;

	// Day Hour
	public static float timeDay = 540.0f;

	// Evening Hour
	public static float timeEvening = 1080.0f;

	// Night Hour
	public static float timeNight = 1260.0f;

	// Time to pass in a grass environment
	public static int timeWalk = 30;

	// Time to pass at night
	public static int timeWalkNight = 55;

	// Multiplier speed to pass in a tile
	public static float heroSpeedByTile = 0.65f;

	// Time to pass for a short search
	public static int timeSearch = 30;

	// Time to pass for a search 180°
	public static int timeSearch180 = 60;

	// Time to pass for a search 360°
	public static int timeSearch360 = 60;

	// Time to pass to break a door
	public static int timeBreakdoor = 60;

	// Time to pass to negotiate
	public static int timeNegotiate = 60;

	// Number of buildings per floor
	public static int nbBuildingPerFloor = 12;

	// Nb block area total
	public static int blockedTotal = 4;

	// pourcent of random narrative event at the beginning of the floor
	public static int percentNarrativeEvents = 50;

	// Nb merchant by floor
	public static int nbMinimumMerchant = 1;

	// Exhaust step 1
	public static float restTimeWait = 5;

	// Rest time
	public static int restTime = 180;

	// Nb of exhaust for your units 0, 25, 50, 75, 100
	public static float percentExhaust = 0;

	// Indicates the heroes to rest in the tavern
	public static bool restInTavern = false;

	// Time of a long rest in hour
	public static float elapseTimeRest = 8;

	// Time to add after each battle
	public static float timeByFight = 60;

	// Exhaust gained after each rest
	public static float percentExhaustGainRest = 100;

	// Exhaust gained after each rest outside
	public static float percentExhaustGainRestOutside = 100;

	// Time elapse to discretly kill animals
	public static int elapseTimeDiscretlyAnimals = 360;

	// Time elapse to search something at the tavern
	public static int elapseTimeSearch1 = 120;

	// Time elapse to search something at the tavern
	public static int elapseTimeSearch2 = 360;

	// Time elapse to search something at the tavern
	public static int elapseTimeSearch3 = 540;

	// Time elapse to search something at the tavern
	public static int elapseTimeSearch4 = 1080;

	// Time elapse to search something at the tavern
	public static int elapseTimeSearch5 = 1440;

	// Exhaust at 25percent
	public static float exhaustStep1 = 25.0f;

	// Exhaust at 50percent
	public static float exhaustStep2 = 50.0f;

	// Exhaust at 75percent
	public static float exhaustStep3 = 75.0f;

	// Exhaust at 100percent
	public static float exhaustStep4 = 100.0f;

	// Exhaust at 100percent
	public static float exhaustStep5 = 100.0f;

	// Exhaust by turn in combat
	public static float exhaustByTurn {
		// Hard costs one extra exhaust point each combat turn: 8 against 7 on every other
		// difficulty.
		get {
			if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard) {
				return 8.0f;
			}
			return 7.0f;
		}
	}

	// Multiplier Dodge
	public static float multiplierDodgePerDay = 0;

	// Multiplier Critical
	public static float multiplierCriticalPerDay = 0;

	// Multiplier Accuracy
	public static float multiplierAccuracyPerDay = 0;

	// Cost of a mercenary
	public static int mercenaryCost = 2;

	// Nb of mercenaries in the tavern
	public static int nbMercenaryInTavern {
		// Hard offers 2 mercenaries in the tavern; every other difficulty offers 30.
		get {
			if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard) {
				return 2;
			}
			return 30;
		}
	}

	// XP to reach for each level from level 2, normal difficulty
	public static List<int> levelsEasy = new List<int>() {40, 140, 330, 450, 570, 675, 765, 885, 990};

	// XP to reach for each level from level 2, hard difficulty
	public static List<int> levelsNormal = new List<int>() {40, 110, 180, 250, 320, 390, 460, 530, 600};

	// Gold gain
	public static int gainGold50 = 2;
	public static int gainGold100 = 4;
	public static int gainGold150 = 6;

	// Gold lose
	public static int loseGold50 = 2;
	public static int loseGold100 = 4;

	// Health lose
	public static int loseHPGroupLess = 1;
	public static int loseHPGroupLessLess = 2;
	public static int loseHPUnitLess = 2;

	// Health gain
	public static int gainHPGroupLess = 2;
	public static int gainHPGroupMore = 4;

	// Critical gain
	public static int gainCritical = 7;

	// Dodge gain
	public static int gainDodge = 5;

	// Strenght gain
	public static int gainStrenght = 1;

	// Critical lose
	public static int loseCritical = 7;

	// Dodge lose
	public static int loseDodge = 5;

	// Strenght lose
	public static int loseStrenght = 1;

	// Powerbonus amulet strenght
	public static int amuletStrength = 1;

	// Health heart fraf life
	public static int heartFragLife = 1;

	// horseshoe
	public static int horseshoe = 7;

	// fourleafclover
	public static int fourleafclover = 7;

	// Chest percent by the pendulum
	public static int pendulumChestPercent = 30;

	// Time multiplier by the boots
	public static float bootsTimeMultiplier = 0.8f;

	// Health gain by the pillow
	public static int pillowHPHeal = 2;

	// XP multiplier by the ring
	public static float ringXPMultiplier = 1.4f;

	// XP multiplier by the statue
	public static float statueXPMultiplier = 0.0f;

	// Hatching time in minutes
	public static int timeEggEclot = 57600;

	// Hen sell cost for Thief
	public static int henSellCostThief = 25;

	// Rune unlock levels
	public static int unlockRuneLvl1 = 0;
	public static int unlockRuneLvl2 = 0;
	public static int unlockRuneLvl3 = 0;

	// NPC Banker Borrow 
	public static int npcBankerBorrow = 15;

	// NPC Banker Borrow End
	public static int npcBankerBorrowEnd = 25;

	// Enemy spawn
	public static int nbMaxEnemyInFloor = 5;
	public static int nbSpawnEnemyPerDay = 0;
	public static int floor1StartSpawnDay = 200;
	public static int floor2StartSpawnDay = 400;
	public static int floor3StartSpawnDay = 700;
	public static int floor4StartSpawnDay = 100;
	public static int floor5StartSpawnDay = 130;
	public static int floor6StartSpawnDay = 160;
	public static int floor7StartSpawnDay = 190;

	/// <summary>
	/// Looks up the XP threshold for the player's current difficulty.
	/// </summary>
	public static int getXPLevel(int level){
		return getXPLevel(Player.GetInstance().currentDifficulty, level);
	}

	/// <summary>
	/// Normal reads levelsEasy and Hard reads levelsNormal. Index 0 holds level 2, so level 3 on
	/// Hard gives 110.
	/// </summary>
	public static int getXPLevel(GameConfig.Difficulty difficulty, int level){
		List<int> levels = null;
		switch(difficulty){
			case GameConfig.Difficulty.Normal:
				levels = levelsEasy;
				break;
			case GameConfig.Difficulty.Hard:
				levels = levelsNormal;
				break;
		}
		// Levels below 2, levels beyond the list (above 10) and unlisted difficulties all return
		// 0. Callers get 0, not an exception.
		int i = level - 2;
		if(levels == null){
			return 0;
		} else if(i<0){
			return 0;
		} else if(i>=levels.Count){
			return 0;
		} else {
			return levels[i];
		}
	}

	/// <summary>
	/// Floors 1 to 8 give 30 to 100 in steps of 10. Any other floor gives 10 per floor, so floor 9
	/// gives 90.
	/// </summary>
	public static int gainXPGroup50{
		get {
			switch(WorldFloorStore.GetInstance().floorCurrent){
			case 1:
				return 30;
			case 2: 
				return 40;
			case 3: 
				return 50;
			case 4: 
				return 60;
			case 5: 
				return 70;
			case 6: 
				return 80;
			case 7: 
				return 90;
			case 8: 
				return 100;
			}
			return (10*WorldFloorStore.GetInstance().floorCurrent);
		}
	}
	/// <summary>
	/// Floors 1 to 8 give 60 to 130. Beyond that it is 20 per floor, so floor 9 gives 180, which
	/// skips past floor 8's value.
	/// </summary>
	public static int gainXPGroup100{
		get {
			switch(WorldFloorStore.GetInstance().floorCurrent){
			case 1:
				return 60;
			case 2: 
				return 70;
			case 3: 
				return 80;
			case 4: 
				return 90;
			case 5: 
				return 100;
			case 6: 
				return 110;
			case 7: 
				return 120;
			case 8: 
				return 130;
			}
			return (20*WorldFloorStore.GetInstance().floorCurrent);
		}
	}
	/// <summary>
	/// Uses the same table as gainXPGroup100: 60 to 130, then 20 per floor.
	/// </summary>
	public static int gainXPUnit50{
		get {
			switch(WorldFloorStore.GetInstance().floorCurrent){
			case 1:
				return 60;
			case 2: 
				return 70;
			case 3: 
				return 80;
			case 4: 
				return 90;
			case 5: 
				return 100;
			case 6: 
				return 110;
			case 7: 
				return 120;
			case 8: 
				return 130;
			}
			return (20*WorldFloorStore.GetInstance().floorCurrent);
		}
	}
	/// <summary>
	/// Floors 1 to 8 give 100 to 170. Beyond that it is 30 per floor, so floor 9 gives 270.
	/// </summary>
	public static int gainXPUnit100{
		get {
			switch(WorldFloorStore.GetInstance().floorCurrent){
			case 1:
				return 100;
			case 2: 
				return 110;
			case 3: 
				return 120;
			case 4: 
				return 130;
			case 5: 
				return 140;
			case 6: 
				return 150;
			case 7: 
				return 160;
			case 8: 
				return 170;
			}
			return (30*WorldFloorStore.GetInstance().floorCurrent);
		}
	}

	public static int getFloorStartSpawn(int floorCurrent) {
		return 10000;
	}

	public static bool needSpawn(int floorCurrent) {
		return true;
	}

	/// <summary>
	/// Floor 1 allows 3 enemies; every other floor allows 5, matching nbMaxEnemyInFloor.
	/// </summary>
	public static int getNbMaxEnemyInFloor(int floorCurrent) {
		if(floorCurrent==1){
			return 3;
		}
		return 5;
	}

	/// <summary>
	/// The footstep sound set is chosen from the battle map or the floor type.
	/// </summary>
	public static string getFootstep(){
		// An indoor battle map takes precedence over the floor type.
		if(WorldMapState.GetInstance().isInBattle() && Battle.Instance.battleParams.map.isInside){
			return "wood";
		}
		switch(WorldFloorStore.GetInstance().getFloorCurrentType()){
			case GameConfig.FloorType.Campaign: return "forest";
			case GameConfig.FloorType.Mountain: return "snow";
			case GameConfig.FloorType.Town: return "dirt";
			case GameConfig.FloorType.Ruin: return "forest"; 
			case GameConfig.FloorType.Castle: return "forest";
		}
		return "dirt";
	}
}
