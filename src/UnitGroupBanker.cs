/*
 * Defines one HARD archetype of ShieldSoldier and EnemyArcher on a NORMAL_LEFT_VS_RIGHT map.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBanker : UnitGroupHuman
{
	public UnitGroupBanker()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier,3,3);
		// Only the archers pass a fourth argument, 2; the soldiers use the three-argument form.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,3,3,2);
		newArchetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
		newArchetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		this.archetypes.Add(newArchetype);

	}
}
