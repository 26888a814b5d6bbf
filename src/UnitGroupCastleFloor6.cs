/*
 * Builds a group with one HARD archetype from day 1 with no upper day, using NORMAL_LEFT_VS_RIGHT.
 * Since it is the only entry, it is selected for any requested difficulty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitGroupCastleFloor6 : UnitGroupAnimal
{
    public UnitGroupCastleFloor6()
    {
        UnitGroupArchetype archetype = null;

        // The player difficulty is read once, when the group is created.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // Only two unit types are used here, with the archers on idType 2.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1,2);
            // Normal totals 1 plus 3, or 4 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
        else
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // Outside Normal the archers go up to 2, giving 5 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2,2);
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
    }
}
