using UnityEngine;

[System.Serializable]
public class UnitGroupFinalBoss : UnitGroupHuman
{
	public UnitGroupFinalBoss()
	{
		UnitGroupArchetype newArchetype;

		// Difficulty is read once, when the group is built. Normal gets two shield soldiers, and
		// Hard gets three.
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal)
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EvilDukeBoss,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier,2,2);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.Captain,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,2,2,2);
			this.archetypes.Add(newArchetype);
		}

		else
		{
			// This branch differs from the Normal one only in the ShieldSoldier count, 3 instead of
			// 2.
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EvilDukeBoss,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier,3,3);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.Captain,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,2,2,2);
			this.archetypes.Add(newArchetype);
		}
	}
}
