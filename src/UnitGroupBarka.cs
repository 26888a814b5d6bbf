/*
 * Builds the Barka group as one NORMAL_AMBUSH archetype, whose contents depend on the player's
 * difficulty at the moment of construction.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBarka : UnitGroupHuman {
	public UnitGroupBarka()
	{
		UnitGroupArchetype newArchetype;

		// Every difficulty other than Normal takes the else branch. The two branches differ only
		// in the EnemyHallebardier arguments, 1,1 versus 2,2, while Barka and the archers stay the
		// same.
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal)
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.Barka,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,3,3,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier,1,1,1);
			this.archetypes.Add(newArchetype);
		}
		else
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.Barka,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,3,3,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier,2,2,1);
			this.archetypes.Add(newArchetype);
		}

	}
}
