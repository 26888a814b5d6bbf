/*
 * Builds a one-archetype event group: a lone Peasant on a SMALL_LEFT_VS_RIGHT map, passed a fourth
 * argument of -5.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupEventPeasantStandardbearer : UnitGroupHuman
{
	public UnitGroupEventPeasantStandardbearer()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.Peasant,1,1,-5);
		this.archetypes.Add(newArchetype);
	}
}
