/*
 * Builds a single BearMale archetype from day 1, with no map type, no difficulty and no
 * difficulty-dependent entries.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBearDefy : UnitGroupAnimal
{
    public UnitGroupBearDefy()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.addUnitArchetype(BattleConfig.UnitType.BearMale, 1, 1);
        archetypes.Add(arch);
    }
}
