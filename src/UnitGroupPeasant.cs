/*
 * Gives a peasant-only group its archetype list. The constructor appends one EASY entry with a
 * single Peasant on a SMALL_RANDOM map. It then calls normal() or hard(), chosen by the player's
 * current difficulty, and that call appends one HARD entry.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupPeasant : UnitGroupHuman
{
    public UnitGroupPeasant()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        // Only Difficulty.Normal selects normal(); every other value selects hard().
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
            this.normal();
        else
            this.hard();
    }

    /// <summary>
    /// normal() and hard() add identical entries, so this group ends with the same list whichever
    /// branch ran; each extra call appends a duplicate.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }

    public void hard()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }
}
