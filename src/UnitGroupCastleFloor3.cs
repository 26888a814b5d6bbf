/*
 * Builds a group with one HARD archetype starting at day 1 and no upper limit. As the only
 * archetype, it is chosen for any difficulty requested from UnitGroup.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitGroupCastleFloor3 : UnitGroupAnimal
{
    public UnitGroupCastleFloor3()
    {
        UnitGroupArchetype archetype = null;

        // Branches on the player's difficulty once, at construction, so the unit counts are fixed
        // for this instance.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // The fourth argument sets idType 1 for this entry. The archer entry keeps the default
            // 0.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
            // Normal gives 2 plus 2, or 4 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
            archetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
        else
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // Any other difficulty raises the first count to 3, giving 5 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3,1);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
            archetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
    }
}
