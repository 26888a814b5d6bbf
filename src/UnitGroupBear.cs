/*
 * Builds bear encounter archetypes: one EASY BearMale entry on a SMALL_RANDOM map, then one HARD
 * HIGH_AMBUSH entry of males and females from normal() or hard() according to the player's
 * difficulty.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBear : UnitGroupAnimal
{
    public UnitGroupBear()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        // Passes -1 as a fourth argument, unlike the HARD entries, which use the three-argument
        // form.
        arch.addUnitArchetype(BattleConfig.UnitType.BearMale, 1, 1,-1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(arch);
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            normal();
        }
        else
            hard();

    }
    public void normal()
    {
        UnitGroupArchetype arch;

        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.addUnitArchetype(BattleConfig.UnitType.BearMale, 3, 3);
        arch.addUnitArchetype(BattleConfig.UnitType.BearFemale, 2, 2);
        arch.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
    }
    /// <summary>
    /// Identical to normal() except that the BearFemale pair rises from 2, 2 to 3, 3.
    /// </summary>
    public void hard()
    {
        UnitGroupArchetype arch;

        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.addUnitArchetype(BattleConfig.UnitType.BearMale, 3, 3);
        arch.addUnitArchetype(BattleConfig.UnitType.BearFemale, 3, 3);
        arch.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
    }
}
