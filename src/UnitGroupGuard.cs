/*
 * Builds a table of enemy compositions by day. Each UnitGroupArchetype links a span of days
 * (nbDayMin to nbDayMax) to the unit types added through addUnitArchetype, the battle map types it
 * allows and a difficulty tag. The constructor empties the inherited archetypes list and adds a
 * ladder of five EASY entries on SMALL_LEFT_VS_RIGHT maps. It then reads the current player
 * difficulty once and appends a second ladder of HARD entries through normal() or hard(). The two
 * ladders cover the same days, so any given day matches both an EASY and a HARD entry, and nothing
 * here chooses between them.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupGuard : UnitGroupHuman
{
	/// <summary>
	/// The list is built once, when the object is constructed, so the difficulty read at the end
	/// reflects the setting at that moment; changing the setting later does not rebuild an existing
	/// instance's entries.
	/// </summary>
	public UnitGroupGuard()
	{
        // Emptying the list first means the entries added below are the only ones present,
        // whatever the base class constructor may have put there.
        archetypes.Clear();
        
        // One variable is reused for every entry, but each block assigns a fresh
        // UnitGroupArchetype before setting its fields; without that new, the block would
        // overwrite the entry already added to the list instead of creating another.
        UnitGroupArchetype a = null;

        // archer small
        a = new UnitGroupArchetype();
        // The EASY spans run 1-2, 3-5, 6-8, 9-12 and then 13 on, each minimum one past the
        // previous maximum, so consecutive spans meet without overlapping.
        a.nbDayMin = 1;
        a.nbDayMax = 2;
        // An entry holds several unit types by calling addUnitArchetype once per type, as the
        // halberdier-and-archer entry for days 6-8 does.
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        // All five entries of this first ladder are tagged EASY and use SMALL_LEFT_VS_RIGHT maps;
        // the tougher mixes come from the HARD entries appended afterwards.
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);

        // halle small
        a = new UnitGroupArchetype();
        // Day 4, for example, falls inside this 3-5 span and no other EASY span.
        a.nbDayMin = 3;
        a.nbDayMax = 5;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);

        // archer halle small
        a = new UnitGroupArchetype();
        a.nbDayMin = 6;
        a.nbDayMax = 8;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);

        // bouclier small
        a = new UnitGroupArchetype();
        a.nbDayMin = 9;
        a.nbDayMax = 12;
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);

        // bouclier archer small
        a = new UnitGroupArchetype();
        // No nbDayMax is set, so this last EASY entry keeps whatever default UnitGroupArchetype
        // gives that field, unlike the bounded spans above it.
        a.nbDayMin = 13;
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);


        // Only the exact Normal setting selects normal(); every other value of currentDifficulty
        // goes to hard(). Because this call follows the EASY block, the HARD entries come after
        // the EASY ones in the list. Construction also depends on Player.GetInstance() returning a
        // player at this point.
        if(Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
	        normal();
	    else
	    	hard();
    }

    /// <summary>
    /// Appends HARD entries without clearing, so calling it a second time would add the whole
    /// ladder again. Days 1 to 16 get one single-day entry each, and a final entry starts on day
    /// 17. The mixes grow step by step: an archer alone on day 1, halberdier plus archer by day 3,
    /// and a shield soldier added from day 9.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype a = null;
        // archer small
        a = new UnitGroupArchetype();
        a.nbDayMin = 1;
        // Min and max are equal, so each HARD entry here covers exactly one day. Day 5, for
        // instance, matches only the entry that gives both halberdier and archer the arguments 2,
        // 2.
        a.nbDayMax = 1;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        // Every entry in normal() is tagged HARD even though this is the Normal-difficulty path;
        // the tag is a field of the archetype and is separate from the player's difficulty
        // setting.
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // halle small
        a = new UnitGroupArchetype();
        a.nbDayMin = 2;
        a.nbDayMax = 2;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // archer halle small
        a = new UnitGroupArchetype();
        a.nbDayMin = 3;
        a.nbDayMax = 3;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // archer halle tiny
        a = new UnitGroupArchetype();
        a.nbDayMin = 4;
        a.nbDayMax = 4;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        // From day 4 the HARD ladder switches from SMALL_LEFT_VS_RIGHT to TINY_LEFT_VS_RIGHT maps,
        // and from day 10 it switches to NORMAL_LEFT_VS_RIGHT.
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 5;
        a.nbDayMax = 5;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 6;
        a.nbDayMax = 6;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 7;
        a.nbDayMax = 7;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);
        a = new UnitGroupArchetype();
        a.nbDayMin = 8;
        a.nbDayMax = 8;
        // Day 8 repeats day 7's arguments but adds a fourth argument, 1, for the halberdier. From
        // day 9 on, entries use this four-argument form for halberdiers and archers but never for
        // shield soldiers.
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // archer halle bouclier tiny
        a = new UnitGroupArchetype();
        a.nbDayMin = 9;
        a.nbDayMax = 9;
        // Day 9 is the first HARD entry with three unit types, adding ShieldSoldier to the
        // halberdier and archer.
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        
        a = new UnitGroupArchetype();
        a.nbDayMin = 10;
        a.nbDayMax = 10;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        // NORMAL_LEFT_VS_RIGHT replaces TINY_LEFT_VS_RIGHT from day 10, and every later entry in
        // this ladder uses it.
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 11;
        a.nbDayMax = 11;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 12;
        a.nbDayMax = 12;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 13;
        a.nbDayMax = 13;
        // Day 13 has no halberdier at all, only archers and shield soldiers; the halberdier
        // returns on day 14.
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 14;
        a.nbDayMax = 14;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 15;
        a.nbDayMax = 15;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 16;
        a.nbDayMax = 16;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // Like the last EASY entry, this final entry has no nbDayMax. Its mix, with the arguments
        // 3, 3 for all three types, is the largest in the ladder.
        a = new UnitGroupArchetype();
        a.nbDayMin = 17;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 3, 3, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);
    }

    /// <summary>
    /// Same structure as normal(), with identical entries for days 1 to 10, but it reaches the
    /// final 3, 3 mix on day 15 instead of day 17. It gets there by leaving out two of normal()'s
    /// steps: the entry for days 11 (halberdier 1, archer 1, shield 2) and the entry for day 15
    /// (halberdier 2, archer 2, shield 3).
    /// </summary>
    public void hard()
    {
        UnitGroupArchetype a = null;
        // archer small
        a = new UnitGroupArchetype();
        a.nbDayMin = 1;
        a.nbDayMax = 1;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // halle small
        a = new UnitGroupArchetype();
        a.nbDayMin = 2;
        a.nbDayMax = 2;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // archer halle small
        a = new UnitGroupArchetype();
        a.nbDayMin = 3;
        a.nbDayMax = 3;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // archer halle tiny
        a = new UnitGroupArchetype();
        a.nbDayMin = 4;
        a.nbDayMax = 4;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 5;
        a.nbDayMax = 5;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 6;
        a.nbDayMax = 6;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 7;
        a.nbDayMax = 7;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);
        a = new UnitGroupArchetype();
        a.nbDayMin = 8;
        a.nbDayMax = 8;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // archer halle bouclier tiny
        a = new UnitGroupArchetype();
        a.nbDayMin = 9;
        a.nbDayMax = 9;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        
        a = new UnitGroupArchetype();
        a.nbDayMin = 10;
        a.nbDayMax = 10;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // Day 11 here uses normal()'s day-12 mix, so hard() runs one day ahead of normal() for
        // days 11 to 13.
        a = new UnitGroupArchetype();
        a.nbDayMin = 11;
        a.nbDayMax = 11;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 12;
        a.nbDayMax = 12;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 13;
        a.nbDayMax = 13;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // Day 14 here matches normal()'s day 16, so from this entry on hard() is two days ahead.
        a = new UnitGroupArchetype();
        a.nbDayMin = 14;
        a.nbDayMax = 14;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        // Like normal()'s last entry, this one has no nbDayMax, but it starts on day 15 instead of
        // day 17.
        a = new UnitGroupArchetype();
        a.nbDayMin = 15;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 3, 3, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);
    }
}
