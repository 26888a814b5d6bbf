/*
 * Builds the archetype list for a peasant group that also fields PeasantZombie and EvilWarlock
 * units. The constructor appends one EASY entry with a lone Peasant, then calls normal() for
 * Normal difficulty or hard() for any other value. Each of those appends HARD entries in order,
 * and nothing is removed. hard() follows normal() with more zombies, one extra entry and a
 * HIGH_AMBUSH map for the warlock fight.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupPeasantNecropolisStart : UnitGroupHuman
{
    public UnitGroupPeasantNecropolisStart()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        // Player.GetInstance() is read while the object is being constructed, so the difficulty in
        // force at creation fixes this group's HARD entries; nothing shown here rebuilds them
        // later.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
            this.normal();
        else
            this.hard();
   }

    public void normal()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // The first two entries each set nbDayMin equal to nbDayMax (1 and then 2), and they use
        // different map types.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 2;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // The remaining entries set only nbDayMin = 3 and leave nbDayMax unset, so two entries
        // share that starting value and differ by units and map.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4);
        ut1.addUnitArchetype(BattleConfig.UnitType.EvilWarlock, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }

    public void hard()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // Compared with normal(), this value-2 entry has 3 zombies instead of 2, and the TINY
        // entry below has 4 instead of 3.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 2;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 1, 1);
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // These two Peasants with no zombies exist only in hard(). As a result, hard() adds five
        // HARD entries against normal()'s four, and three of them start at nbDayMin 3.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.Peasant, 2, 2);
        ut1.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // The warlock entry grows from 4 to 6 zombies and moves from NORMAL_AMBUSH to HIGH_AMBUSH.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 6, 6);
        ut1.addUnitArchetype(BattleConfig.UnitType.EvilWarlock, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }
}
