/*
 * Captures a snapshot of a finished run. The STATUS constructor copies the end time, difficulty,
 * day count, hour, current floor, the army's unit types, the DLC hero flag and seven boss defeat
 * flags from the live singletons. The parameterless constructor leaves every field at its default,
 * with an empty team.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class GameStats {
	public enum STATUS { DEAD, CANCEL, WIN }
	public DateTime endDate;
	public GameConfig.Difficulty difficulty;
	public STATUS status;
	public int nbDay;
	public int nbHour;
	public int currentFloor;
	public bool withDLCHero;
	public List<BattleConfig.UnitType> team = new List<BattleConfig.UnitType>();

	/// <summary>
	/// OptionalField lets data saved before these flags existed still load, with the missing flags
	/// left false.
	/// </summary>
	[OptionalField]
	public bool defeatLordWolf;
	[OptionalField]
	public bool defeatShear;
	[OptionalField]
	public bool defeatBarka;
	[OptionalField]
	public bool defeatDarkPaladin;
	[OptionalField]
	public bool defeatLordBarbarian;
	[OptionalField]
	public bool defeatNemesis;
	[OptionalField]
	public bool defeatFinalDuke;

	public GameStats ( )  {
	}

	public GameStats ( STATUS _status ) {
		endDate = DateTime.Now;
		difficulty = Player.GetInstance().currentDifficulty ;
		status = _status;
		nbDay = WorldTime.GetInstance().nbDays ;
		// Integer division by 60 drops the remainder, so a currentTime of 150 gives 2.
		nbHour = WorldTime.GetInstance().currentTime / 60;
		currentFloor = WorldFloorStore.GetInstance().getFloorCurrent().floorID;

		foreach(Unit u in Army.GetInstance().units){
			team.Add(u.type);
		}

		withDLCHero = Player.GetInstance().isHeroDLCActivated ;

		defeatLordWolf = Player.GetInstance().defeatLordWolf;
		defeatShear = Player.GetInstance().defeatShear;
		defeatBarka = Player.GetInstance().defeatBarka;
		defeatDarkPaladin = Player.GetInstance().defeatDarkPaladin;
		defeatLordBarbarian = Player.GetInstance().defeatLordBarbarian;
		defeatNemesis = Player.GetInstance().defeatNemesis;
		defeatFinalDuke = Player.GetInstance().defeatFinalDuke;
	}

}
