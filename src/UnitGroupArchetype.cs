/*
 * Describes one possible enemy composition: a difficulty, a day window read by UnitGroup, unit
 * entries each with a quantity range, and candidate battle maps. getUnits joins the units of every
 * entry in the order the entries were added. getMapType picks one of the listed maps.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitGroupArchetype {
	
	public static int nbPointAddUnit = 4;
	public static int nbPointLevelUnit = 40000000;
	
	public HexaEvent.DIFFICULTY difficulty;
	public int nbDayMin = 0;
	/// <summary>
	/// 0 leaves the window open-ended at the top.
	/// </summary>
	public int nbDayMax = 0;
	
	public List<UnitGroupArchetypeUnit> unitsArchetype = new List<UnitGroupArchetypeUnit>();
	
	public List<BattleMap.TYPE> mapTypes = new List<BattleMap.TYPE>();
	
	public void addUnitArchetype(BattleConfig.UnitType unitType, int qtyMin, int qtyMax){
		// This short form passes idType 0.
		addUnitArchetype(unitType, qtyMin, qtyMax, 0);
	}
	
	public void addUnitArchetype(BattleConfig.UnitType unitType, int qtyMin, int qtyMax, int idType){
		var archetype = new UnitGroupArchetypeUnit();
		archetype.unitType = unitType;
		archetype.qtyUnitMin = qtyMin;
		archetype.qtyUnitMax = qtyMax;
        archetype.idType = idType;
		unitsArchetype.Add(archetype);
	}
	
	public BattleMap.TYPE getMapType(){
		// With no maps listed, SMALL_RANDOM is used.
		if(mapTypes.Count==0)
			return BattleMap.TYPE.SMALL_RANDOM;
		var i = RandomConfig.Range(0, mapTypes.Count);
		return mapTypes[i];
	}
	
	public List<Unit> getUnits(){
		var units = new List<Unit>();
		foreach(var archetype in unitsArchetype){
			units.AddRange(archetype.getUnits());
		}
		return units;
	}
}
