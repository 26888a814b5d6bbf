/*
 * Builds the same five-entry EASY ladder as UnitGroupGuard and then appends HARD entries chosen by
 * the player's difficulty, but here every HARD entry starts with three unit types and uses
 * NORMAL_LEFT_VS_RIGHT maps. The constructor empties the inherited archetypes list, adds the EASY
 * entries for days 1-2 up to 13 on, and calls normal() for the Normal setting or hard() for any
 * other setting. Both HARD ladders open with a single entry covering days 1 to 8 and then move one
 * day at a time toward a final three-type entry with no nbDayMax.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupGuardTown : UnitGroupHuman
{
	public UnitGroupGuardTown()
	{
		// Clearing first means the list holds only the entries added in this constructor and in
		// whichever of normal() or hard() it calls.
		archetypes.Clear();
        
        // Each block below assigns a new instance to this variable before setting its fields, so
        // every list entry is a separate object.
        UnitGroupArchetype a = null;

        // archer small
        a = new UnitGroupArchetype();
        a.nbDayMin = 1;
        a.nbDayMax = 2;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);

        // halle small
        a = new UnitGroupArchetype();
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
        // No nbDayMax here, so this EASY entry keeps UnitGroupArchetype's default for that field.
        a.nbDayMin = 13;
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.EASY;
        archetypes.Add(a);


        // The difficulty is read once during construction: the exact Normal setting calls
        // normal(), and any other value calls hard().
        if(Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
	        normal();
	    else
	    	hard();

    }

    /// <summary>
    /// Appends eight HARD entries without clearing: one for days 1 to 8, single-day entries for
    /// days 9 to 14, and a final entry from day 15. Unlike UnitGroupGuard.normal(), the first entry
    /// already mixes halberdier, archer and shield soldier, with no earlier steps on small or tiny
    /// maps.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype a = null;
        a = new UnitGroupArchetype();
        a.nbDayMin = 1;
        // One span covers days 1 to 8, so day 5, for example, matches both this entry and the EASY
        // entry for days 3-5.
        a.nbDayMax = 8;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        // From day 9 on, the mixes follow UnitGroupGuard.normal() for days 11 to 17, each two days
        // earlier; day 9 here equals that ladder's day 11.
        a.nbDayMin = 9;
        a.nbDayMax = 9;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 10;
        a.nbDayMax = 10;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 11;
        a.nbDayMax = 11;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 12;
        a.nbDayMax = 12;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 13;
        a.nbDayMax = 13;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 14;
        a.nbDayMax = 14;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        // No nbDayMax, so this 3, 3 mix for all three types is the last step from day 15.
        a.nbDayMin = 15;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 3, 3, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);
    }

    /// <summary>
    /// Compresses normal()'s progression. Days 1 to 8 start with halberdier 2, 2, archer 2, 2 and
    /// shield soldier 1, 1, a mix normal() does not use here. The final all-3, 3 entry begins on
    /// day 12 instead of day 15.
    /// </summary>
    public void hard()
    {
        UnitGroupArchetype a = null;
        a = new UnitGroupArchetype();
        a.nbDayMin = 1;
        a.nbDayMax = 8;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 1, 1);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        // Days 9 to 11 match normal()'s days 10 to 12, each one day earlier. hard() leaves out
        // normal()'s mixes for days 9, 13 and 14.
        a.nbDayMin = 9;
        a.nbDayMax = 9;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 2, 2, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 2, 2);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 10;
        a.nbDayMax = 10;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        a.nbDayMin = 11;
        a.nbDayMax = 11;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 1, 1, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 2, 2, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);

        a = new UnitGroupArchetype();
        // No nbDayMax, so this entry, with the arguments 3, 3 for every type, is the final step
        // from day 12 on.
        a.nbDayMin = 12;
        a.addUnitArchetype(BattleConfig.UnitType.EnemyHallebardier, 3, 3, 1);
        a.addUnitArchetype(BattleConfig.UnitType.EnemyArcher, 3, 3, 2);
        a.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier, 3, 3);
        a.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        a.difficulty = HexaEvent.DIFFICULTY.HARD;
        archetypes.Add(a);
    }
}
