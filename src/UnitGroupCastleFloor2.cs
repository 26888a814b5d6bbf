/*
 * Builds a group with one HARD archetype that starts at day 1 and has no upper day limit. Because
 * it is the only entry in archetypes, both selection methods end up returning it for any requested
 * difficulty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitGroupCastleFloor2 : UnitGroupAnimal
{
    public UnitGroupCastleFloor2()
    {
        UnitGroupArchetype archetype = null;

        // The player's difficulty is read once, when the group is constructed. A later change does
        // not alter an existing instance.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {

            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            // Min equals max here, so each range holds a single value: 2 plus 1 gives 3 units in
            // Normal.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2);
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
            archetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
        else
        {
            archetype = new UnitGroupArchetype();
            archetype.nbDayMin = 1;

            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2,2);
            // Outside Normal the second count rises from 1 to 2, giving 4 units.
            archetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
            archetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
            archetype.difficulty = HexaEvent.DIFFICULTY.HARD;
            this.archetypes.Add(archetype);
        }
    }
}
