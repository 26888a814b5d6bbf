/*
 * Appends two entries to the inherited list without clearing it: a halberdier for days 1 to 8,
 * then a shield soldier from day 9, with no map type or difficulty set.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupGuardAlone : UnitGroupHuman
{
	public UnitGroupGuardAlone()
	{
        UnitGroupArchetype a = null;
        a = new UnitGroupArchetype();
        a.nbDayMin = 1;
        a.nbDayMax = 8;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        archetypes.Add(a);
        a = new UnitGroupArchetype();
        a.nbDayMin = 9;
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        archetypes.Add(a);

    }
}
