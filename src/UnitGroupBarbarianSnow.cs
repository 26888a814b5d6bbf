/*
 * Builds snow-barbarian encounter archetypes: the same two single-unit EASY entries, axe and
 * shield, then three HARD entries from normal() or hard() depending on the player's difficulty.
 * Every entry sets only nbDayMin = 1, leaving nbDayMax at its default, and all HARD entries use
 * NORMAL_AMBUSH maps. The two paths share their third entry and differ only in the axe arguments
 * of the first two.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBarbarianSnow : UnitGroupHuman
{
    public UnitGroupBarbarianSnow()
    {
        UnitGroupArchetype arch;
        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(arch);

        arch = new UnitGroupArchetype();
        arch.nbDayMin = 1;
        arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 1, 1);
        arch.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        arch.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(arch);

		// Normal goes to normal(), and any other difficulty falls through to hard().
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)	
		{
			normal ();
		}
		else
			hard ();
    }
    /// <summary>
    /// The axe and shield pairs here are (3, 3 and 1, 1) and (1, 1 and 2, 2), each with one
    /// LeaderBarbarian entry. The third entry drops axes entirely.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype arch;

		arch = new UnitGroupArchetype();
		arch.nbDayMin = 1;
		arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 3, 3);
		arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 1, 1);
		arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
		arch.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		arch.difficulty = HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(arch);

		arch = new UnitGroupArchetype();
		arch.nbDayMin = 1;
		arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 1, 1);
		arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 2, 2);
		arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
		arch.mapTypes.Add (BattleMap.TYPE.NORMAL_AMBUSH);
		arch.difficulty = HexaEvent.DIFFICULTY.HARD;
		archetypes.Add (arch);

		// This shield-only entry with a leader is identical in both paths.
		arch = new UnitGroupArchetype();
		arch.nbDayMin = 1;
		arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 3, 3);
		arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
		arch.mapTypes.Add (BattleMap.TYPE.NORMAL_AMBUSH);
		arch.difficulty = HexaEvent.DIFFICULTY.HARD;
		archetypes.Add (arch);
    }
    /// <summary>
    /// Raises the AxeBarbarian pair of each of the first two entries by one compared with normal(),
    /// so 3 becomes 4 and 1 becomes 2. The shield and leader arguments stay the same.
    /// </summary>
    public void hard()
    {
        UnitGroupArchetype arch;

		arch = new UnitGroupArchetype();
		arch.nbDayMin = 1;
		arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 4, 4);
		arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 1, 1);
		arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
		arch.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		arch.difficulty = HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(arch);

		arch = new UnitGroupArchetype();
		arch.nbDayMin = 1;
		arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 2, 2);
		arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 2, 2);
		arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
		arch.mapTypes.Add (BattleMap.TYPE.NORMAL_AMBUSH);
		arch.difficulty = HexaEvent.DIFFICULTY.HARD;
		archetypes.Add (arch);

		arch = new UnitGroupArchetype();
		arch.nbDayMin = 1;
		arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 3, 3);
		arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
		arch.mapTypes.Add (BattleMap.TYPE.NORMAL_AMBUSH);
		arch.difficulty = HexaEvent.DIFFICULTY.HARD;
		archetypes.Add (arch);
    }
}
