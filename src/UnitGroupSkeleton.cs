/*
 * Builds the archetype list for a skeleton group that mixes SkeletonSoldier and SkeletonArcher
 * units. The constructor empties the inherited archetypes list and appends five EASY entries with
 * ranges 1–2, 3–5, 6–8, 9–12 and 13 onward. It then calls normal() for Normal difficulty or hard()
 * for any other value. normal() appends seventeen HARD entries and hard() fifteen, and hard()
 * reaches the same final mix two steps sooner. Every entry uses a LEFT_VS_RIGHT map type.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupSkeleton : UnitGroupHuman
{
    public UnitGroupSkeleton()
    {
        // Unlike the peasant and zombie groups, this constructor clears archetypes first. The base
        // UnitGroupHuman constructor has already run by this point, so anything it placed in the
        // list is dropped and only the entries below remain.
        this.archetypes.Clear();

        // All five EASY entries use SMALL_LEFT_VS_RIGHT, and their first four ranges are
        // contiguous. For example, a value of 7 lies only inside the third range, 6–8, which pairs
        // one soldier with one archer.
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.nbDayMax = 5;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 6;
        ut1.nbDayMax = 8;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        // A fourth argument first appears here (3). Its effect is decided inside addUnitArchetype,
        // and calls without it pass three arguments only.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 9;
        ut1.nbDayMax = 12;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        // The last EASY entry sets no nbDayMax, unlike the four before it, and adds an archer to
        // the previous range's soldier call.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 13;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 3);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        // The branch runs after the EASY entries are in place, so HARD entries always follow them
        // in the list.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
            this.normal();
        else
            this.hard();
    }

    /// <summary>
    /// Each entry sets nbDayMin and nbDayMax to the same value, 1 through 16, and the units grow
    /// stepwise. There are 2 archers at 1, then one soldier and one archer at 2 and 3, rising to 3
    /// soldiers and 2 archers at 7. Map types widen from SMALL to TINY at 4 and to
    /// NORMAL_LEFT_VS_RIGHT at 10.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 2;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // The value-3 entry repeats the value-2 composition exactly; only nbDayMin and nbDayMax
        // differ.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.nbDayMax = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 4;
        ut1.nbDayMax = 4;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 5;
        ut1.nbDayMax = 5;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 6;
        ut1.nbDayMax = 6;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 7;
        ut1.nbDayMax = 7;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // From here the calls carry fourth arguments. At value 8 only the soldier call has one
        // (1), while the archer call still passes three arguments.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 8;
        ut1.nbDayMax = 8;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // SkeletonSoldier is added twice in this entry, once with fourth argument 1 and once with
        // 3, so one archetype can list a unit type more than once. Every later entry except the
        // value-13 one keeps this three-call shape; for example, value 10 adds 2, 2 and 1 units
        // across its three calls.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 9;
        ut1.nbDayMax = 9;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // NORMAL_LEFT_VS_RIGHT starts at this value-10 entry and is used by every entry after it
        // in normal().
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 10;
        ut1.nbDayMax = 10;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 11;
        ut1.nbDayMax = 11;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 12;
        ut1.nbDayMax = 12;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // This entry drops the soldier call with fourth argument 1 and raises the archer call's
        // fourth argument to 2; the entries after it bring the soldier call back.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 13;
        ut1.nbDayMax = 13;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 14;
        ut1.nbDayMax = 14;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 15;
        ut1.nbDayMax = 15;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 16;
        ut1.nbDayMax = 16;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // The final entry sets only nbDayMin 17, with no nbDayMax. It is the largest group here: 3
        // soldiers, 3 archers and 3 more soldiers, nine units in all.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 17;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 3, 3, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }

    /// <summary>
    /// hard() matches normal() for values 2 through 10, then compresses the tail. Its 11, 12, 13,
    /// 14 and 15 entries match normal()'s 12, 13, 14, 16 and 17, skipping normal()'s 11 and 15.
    /// With the five EASY entries the list ends at 20 entries, against 22 under normal().
    /// </summary>
    public void hard()
    {
        UnitGroupArchetype ut1 = null;
        // The value-1 entry is where hard() differs at the start: one soldier and one archer
        // instead of normal()'s two archers.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 2;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.nbDayMax = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 4;
        ut1.nbDayMax = 4;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 5;
        ut1.nbDayMax = 5;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 6;
        ut1.nbDayMax = 6;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 7;
        ut1.nbDayMax = 7;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // As in normal(), the fourth argument first appears at value 8, and only on the soldier
        // call.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 8;
        ut1.nbDayMax = 8;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 9;
        ut1.nbDayMax = 9;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 10;
        ut1.nbDayMax = 10;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // This entry uses normal()'s value-12 mix instead of its value-11 one, so hard() reaches
        // the larger groups one value earlier.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 11;
        ut1.nbDayMax = 11;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 2, 2, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 12;
        ut1.nbDayMax = 12;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 13;
        ut1.nbDayMax = 13;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 1, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // The value-14 entry equals normal()'s value-16 entry, with 3 soldiers in the first call
        // where normal()'s value-15 entry has 2.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 14;
        ut1.nbDayMax = 14;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 2, 2, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // With nbDayMin 15 and no nbDayMax, this final nine-unit entry is the one that normal()
        // only adds at 17.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 15;
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher, 3, 3, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier, 3, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }
}
