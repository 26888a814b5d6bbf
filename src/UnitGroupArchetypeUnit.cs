/*
 * One entry of an archetype. It creates a random count of units of a single type and idType,
 * passing qtyUnitMax+1 as the upper argument of the range call.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UnitGroupArchetypeUnit {
	
	public BattleConfig.UnitType unitType;
	public int qtyUnitMin;
	public int qtyUnitMax;
    public int idType;
	public float levelMultiplier = 1f;

	public List<Unit> getUnits(){

		var units = new List<Unit>();
		
		var qty = RandomConfig.Range(qtyUnitMin, qtyUnitMax+1);
		for(int i=0;i<qty;i++){
			var unit  = CreateUnit.create(null, unitType, 0, idType);
			units.Add(unit);
		}
		
		return units;
	}
}
