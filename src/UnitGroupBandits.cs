/*
 * Fills the inherited archetypes collection with bandit encounter setups at construction: three
 * EASY entries come first, then normal() or hard() appends a HARD set depending on the player's
 * current difficulty. Each setup is a fresh UnitGroupArchetype given a day bound, one or more unit
 * entries, a map type and a difficulty. The shared local arch is reassigned with new before each
 * setup is filled, so an entry already added is never changed afterwards.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBandits : UnitGroupHuman
{
    public UnitGroupBandits()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.nbDayMax = 5;
        // ThiefBandit is passed with two equal numeric arguments, and later entries raise these
        // pairs (1, 2, 3, 4) as the day bounds rise.
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 6;
        arch.nbDayMax = 10;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 1, 1);
        // For days 6 to 10 a CrossBowBandit entry joins the thief.
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        // Only nbDayMin is set here, so nbDayMax keeps whatever default UnitGroupArchetype gives
        // it. This last EASY entry starts at 11 and holds three entries: thief, crossbow and
        // ThiefBomb.
        arch.nbDayMin = 11;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 1, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBomb, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(arch);
        // Any difficulty other than GameConfig.Difficulty.Normal takes the else branch, so hard()
        // runs for every non-Normal setting. Both methods append after the three EASY entries,
        // which keeps those at the front.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
        {
            normal();
        }
        else
            hard();



    }
    /// <summary>
    /// Appends seven HARD entries whose day bounds run 1–2, 3, 4, 5, 6 and 7, and then 8 with no
    /// upper bound set. Thief pairs climb from 1 to 4, the crossbow joins at 5, and from 6 on the
    /// map type switches to TINY_RANDOM.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.nbDayMax = 2;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 3;
        arch.nbDayMax = 3;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 2, 2);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 4;
        arch.nbDayMax = 4;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 3, 3);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 5;
        arch.nbDayMax = 5;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 3, 3);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 6;
        arch.nbDayMax = 6;
        // This is the first entry to use the four-argument form; the extra 1 is passed through
        // unchanged.
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 4, 4, 1);
        arch.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 7;
        arch.nbDayMax = 7;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 2, 2);
        // A second ThiefBandit entry is added instead of raising the first pair, so day 7 holds
        // two thief entries of 2, 2 that differ only in the trailing 1.
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 2, 2, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        // No nbDayMax is set on this last HARD entry either, so it keeps the default; ThiefBomb
        // joins the crossbow and the thieves.
        arch.nbDayMin = 8;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 3, 3, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBomb, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
    }
    /// <summary>
    /// Appends the same seven HARD entries as normal(), field for field, so the Normal and
    /// non-Normal paths end with identical archetype lists.
    /// </summary>
    public void hard()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.nbDayMax = 2;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 3;
        arch.nbDayMax = 3;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 2, 2);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 4;
        arch.nbDayMax = 4;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 3, 3);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 5;
        arch.nbDayMax = 5;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 3, 3);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 6;
        arch.nbDayMax = 6;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 4, 4, 1);
        arch.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 7;
        arch.nbDayMax = 7;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 2, 2);
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 2, 2, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 8;
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBandit, 3, 3, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit, 1, 1);
        arch.addUnitArchetype(BattleConfig.UnitType.ThiefBomb, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(arch);
    }
}
