/*
 * Builds the vampire's group on the high left-versus-right map: one vampire, two skeleton soldiers
 * and one skeleton archer, the skeletons with an extra argument of 3, plus two peasants.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitGroupVampire : UnitGroupHuman
{
	public UnitGroupVampire () : base ()
	{
		UnitGroupArchetype unitGroup = null;
		
		/// EASY
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal){
			unitGroup = new UnitGroupArchetype();
			unitGroup.nbDayMin = 1;
			unitGroup.mapTypes.Add(BattleMap.TYPE.HIGH_LEFT_VS_RIGHT);
			
			unitGroup.addUnitArchetype(BattleConfig.UnitType.Vampire, 1, 1);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 3);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 3);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.Peasant, 2, 2);
			
			archetypes.Add(unitGroup);
		}else{
			// This branch builds the same composition as the Normal branch, so difficulty does not
			// change this group; each branch adds exactly one archetype.
			unitGroup = new UnitGroupArchetype();
			unitGroup.nbDayMin = 1;
			unitGroup.mapTypes.Add(BattleMap.TYPE.HIGH_LEFT_VS_RIGHT);
			
			unitGroup.addUnitArchetype(BattleConfig.UnitType.Vampire, 1, 1);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 3);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 3);
			unitGroup.addUnitArchetype(BattleConfig.UnitType.Peasant, 2, 2);
			
			archetypes.Add(unitGroup);
		}
	}
}
