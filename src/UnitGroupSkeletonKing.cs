/*
 * Builds the skeleton king's group on the tiny left-versus-right map: the king plus skeleton
 * archers, one on Normal difficulty and two on any other, each archer entry taking an extra
 * argument of -3.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitGroupSkeletonKing : UnitGroupHuman
{
	public UnitGroupSkeletonKing () : base ()
	{
		UnitGroupArchetype unitGroup = null;
		
		/// EASY
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal){
			unitGroup = new UnitGroupArchetype();
			unitGroup.nbDayMin = 1;
			unitGroup.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
			
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonKing, 1, 1);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, -3);
			
			archetypes.Add(unitGroup);
		}else{
			// Any difficulty other than Normal takes this branch.
			unitGroup = new UnitGroupArchetype();
			unitGroup.nbDayMin = 1;
			unitGroup.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);

			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonKing, 1, 1);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, -3);
			
			archetypes.Add(unitGroup);
		}
	}
}
