/*
 * Builds a single BearMale archetype from day 1 with a trailing -1 argument, adding no map type
 * and leaving difficulty unset.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBearEvent : UnitGroupAnimal
{
    public UnitGroupBearEvent()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.addUnitArchetype(BattleConfig.UnitType.BearMale, 1, 1, -1);
        archetypes.Add(arch);
    }
}
