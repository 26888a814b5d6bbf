/*
 * Builds one fixed encounter group holding six boss unit types, each added with the arguments 1,
 * 1, available from day 1 on the normal ambush map.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitGroupDevBoss : UnitGroupHuman
{
	public UnitGroupDevBoss () : base ()
	{
		UnitGroupArchetype unitGroup = null;
		
		unitGroup = new UnitGroupArchetype();
		unitGroup.nbDayMin = 1;
		unitGroup.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);  
		
		unitGroup.addUnitArchetype(BattleConfig.UnitType.LordWolf, 1, 1);
		unitGroup.addUnitArchetype(BattleConfig.UnitType.LieutenantShear, 1, 1);
		unitGroup.addUnitArchetype(BattleConfig.UnitType.Barka, 1, 1);
		unitGroup.addUnitArchetype(BattleConfig.UnitType.BlackKnight, 1, 1);
		unitGroup.addUnitArchetype(BattleConfig.UnitType.LordBarbarian, 1, 1);
		unitGroup.addUnitArchetype(BattleConfig.UnitType.EvilDukeBoss, 1, 1);
		
		// Stored in the inherited archetypes list, the only group this class adds.
		archetypes.Add(unitGroup);
	}
}
