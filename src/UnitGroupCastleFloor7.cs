/*
 * Builds a group with one HARD archetype starting at day 1 with no day cap, on
 * NORMAL_LEFT_VS_RIGHT. As the sole archetype, UnitGroup's selection returns it for every
 * difficulty.
 */
using System;
using UnityEngine;
[System.Serializable]
public class UnitGroupCastleFloor7 : UnitGroupAnimal
{
    public UnitGroupCastleFloor7()
    {
        UnitGroupArchetype archetype = null;

        // The difficulty is sampled only in this constructor, so existing instances keep their
        // counts.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // The three entries use idType 1, 2 and the default 0.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2,2);
            // Normal totals 1 plus 2 plus 3, or 6 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
        else
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // The other branch raises the halberdiers to 2, giving 7 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
            archetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
            archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
    }
}
