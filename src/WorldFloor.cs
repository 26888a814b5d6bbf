/*
 * Serializable plan for one floor of a run: map bounds, how many of each building and event to
 * place, which boss or special NPC appears, and how placement retries are limited. WorldFloorStore
 * fills these values when a world is generated, and getNbBuildings totals the placeable building
 * counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable()]
public class WorldFloor {
	
	public GameConfig.FloorType floorType;
	
	public int nbBuildingsTotal = 0;
	public int nbTavern = 0;
	[OptionalField]
	public int nbBlacksmith = 0;
	public int nbFight = 0;
	public int nbEventSearch = 0;
	public int nbEventCommonSpecial;
	public int nbEventRare;
	public int nbEventMonolith;
	public int nbEventEpic;
	
	public int nbQuestMercenaries;
	
	[OptionalField]
	public int nbCastle = 0;
	
	[OptionalField]
	public int nbVortexNecropolis = 0;
	
	[OptionalField]
	public bool hasLordWolf = false;
	[OptionalField]
	public bool hasLordBarbarian = false;
	[OptionalField]
	public bool hasBlackKnight = false;
	public bool hasShear = false;
	public bool hasBarka = false;
	public bool hasNemesis = false;
	
	[OptionalField]
	public bool hasKingSkeleton = false;
	
	[OptionalField]
	public bool hasJester = false;
	[OptionalField]
	public bool hasBankerBegin = false;
	[OptionalField]
	public bool hasBankerEnd = false;
	[OptionalField]
	public bool hasBountyHunter = false;
	[OptionalField]
	public bool hasMenestrel = false;
	
	public int mapBottom;
	public int mapTop;
	public int blockedTotal;
	public int nbTriesToAvoidBlockedMax;
	public int nbTriesToAvoidNeighboorsMax;
	
	[OptionalField]
	public int nbMerchant = 0;
	
	/// <summary>
	/// Stays -1 unless the two-argument constructor sets it. WorldFloorStore compares these ids to
	/// decide which quests have expired.
	/// </summary>
	public int floorID = -1;
	public bool hasMercenary = true;
	public List<BattleConfig.UnitType> unitAvailables = new List<BattleConfig.UnitType> ();
	
	/// <summary>
	/// BinaryFormatter does not run constructors or field initializers, so an older stream without
	/// these fields leaves them at 0, not 1 and 6.
	/// </summary>
	[OptionalField]
	public int mapLeft = 1;
	[OptionalField]
	public int mapRight = 6;

	public WorldFloor(){

	}

	public WorldFloor(GameConfig.FloorType floorType_){
		floorType = floorType_;
	}
	
	public WorldFloor(GameConfig.FloorType floorType_, int floorID_){
		floorID = floorID_;
		floorType = floorType_;
	}
	
	/// <summary>
	/// nbFight, nbQuestMercenaries and nbMerchant are not included in this sum.
	/// </summary>
	public int getNbBuildings(){
		int total = nbTavern + nbBlacksmith + nbEventSearch + nbEventCommonSpecial + nbEventRare + nbEventMonolith + nbEventEpic + nbCastle + nbVortexNecropolis;
		return total;
	}
}
