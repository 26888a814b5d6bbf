/*
 * Builds a group with one HARD archetype from day 1 with no upper day bound, on a
 * NORMAL_LEFT_VS_RIGHT map. Being the sole entry, it is returned whatever difficulty UnitGroup is
 * asked for.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitGroupCastleFloor4 : UnitGroupAnimal
{
    public UnitGroupCastleFloor4()
    {

        UnitGroupArchetype archetype = null;

        // The difficulty is checked only here in the constructor. Instances built earlier keep
        // their counts.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // Normal uses 1, 2 and 1 units of three types, 4 in total. The first two entries pass
            // idType 1.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
        else
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // Outside Normal the first count becomes 2, giving 5 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
    }
}
