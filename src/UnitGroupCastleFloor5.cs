/*
 * Builds a group with one HARD archetype from day 1 with no day cap, fought on
 * NORMAL_LEFT_VS_RIGHT. As the only archetype, both selection methods in UnitGroup return it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitGroupCastleFloor5 : UnitGroupAnimal
{
    public UnitGroupCastleFloor5()
    {
        UnitGroupArchetype archetype = null;

        // The branch is taken at construction time, so the counts do not follow a later change of
        // difficulty.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1,1);
            // Archers here use idType 2, and halberdiers use idType 1.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 2);
            // Normal totals 1 plus 1 plus 2, or 4 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
        else
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // The other branch doubles the halberdiers to 2, giving 5 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 2);
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
    }
}
