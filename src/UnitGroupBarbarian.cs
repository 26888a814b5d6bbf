/*
 * Builds barbarian encounter archetypes at construction: two single-unit EASY entries, one axe and
 * one shield, then a HARD ambush set chosen by the player's difficulty. normal() adds two HARD
 * entries on HIGH_AMBUSH maps, and hard() adds three on NORMAL_AMBUSH maps. Every entry here sets
 * only nbDayMin = 1, so nbDayMax stays at the UnitGroupArchetype default.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBarbarian : UnitGroupHuman
{
    public UnitGroupBarbarian()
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
		// Only GameConfig.Difficulty.Normal reaches normal(), and every other setting calls
		// hard(). Either one runs after the EASY entries are added, so those stay first.
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)	
		{
			normal ();
		}
		else
			hard ();
    }

    /// <summary>
    /// Adds two HARD entries on HIGH_AMBUSH maps, each with one LeaderBarbarian entry. The axe and
    /// shield argument pairs are (3, 3 and 1, 1) in the first and (1, 1 and 2, 2) in the second.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype arch;
		    arch = new UnitGroupArchetype();
			arch.nbDayMin = 1;
			arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 3, 3);
			arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 1, 1);
			arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
			arch.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
			arch.difficulty = HexaEvent.DIFFICULTY.HARD;
			archetypes.Add(arch);
					arch = new UnitGroupArchetype();
				arch.nbDayMin = 1;
			arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 1, 1);
			arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 2, 2);
			arch.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian, 1, 1);
				arch.mapTypes.Add (BattleMap.TYPE.HIGH_AMBUSH);
				arch.difficulty = HexaEvent.DIFFICULTY.HARD;
				archetypes.Add (arch);
    }
    /// <summary>
    /// Repeats normal()'s two leader entries on NORMAL_AMBUSH maps instead of HIGH_AMBUSH. It then
    /// adds a third entry of axes and shields (2, 2 each) that has no LeaderBarbarian.
    /// </summary>
    public void hard()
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
					arch = new UnitGroupArchetype();
				arch.nbDayMin = 1;
			arch.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian, 2, 2);
			arch.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian, 2, 2);
				arch.mapTypes.Add (BattleMap.TYPE.NORMAL_AMBUSH);
				arch.difficulty = HexaEvent.DIFFICULTY.HARD;
				archetypes.Add (arch);
    }
}
