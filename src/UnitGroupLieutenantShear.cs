/*
 * Builds the LieutenantShear group as one SHEAR-map archetype. It holds the lieutenant,
 * EnemyHallebardier passed 2,2 and EnemyArcher passed 1,1, and the branch taken depends on the
 * player's difficulty at construction.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupLieutenantShear : UnitGroupHuman
{
	public UnitGroupLieutenantShear()
	{
		UnitGroupArchetype newArchetype;

		// The Normal and else branches pass identical arguments, so the result is the same on
		// every difficulty. Editing only one branch makes the two difficulties diverge.
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal)
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.SHEAR);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LieutenantShear,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier,2,2);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,1,1);
			this.archetypes.Add(newArchetype);
		}

		else
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.SHEAR);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LieutenantShear,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier,2,2);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,1,1);
			this.archetypes.Add(newArchetype);
		}

	}
}
