/*
 * Builds the archetype list for a group of PeasantZombie units, with an EvilWarlock joining the
 * later entries. The constructor appends one EASY entry with a single zombie. It then calls
 * normal() when the player's difficulty is Normal and hard() otherwise. Each method appends four
 * HARD entries in rising nbDayMin order (1, 2, 3, 6), and the two differ only in the last entry.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupPeasantZombie : UnitGroupHuman
{
    public UnitGroupPeasantZombie()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.EASY;
        this.archetypes.Add(ut1);

        // The difficulty is read once here, and the branch that runs decides the whole HARD part
        // of this instance's list.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
            this.normal();
        else
            this.hard();
    }

    /// <summary>
    /// As with the other groups, calling normal() or hard() again appends four more entries rather
    /// than replacing these.
    /// </summary>
    public void normal()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 2;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        // This entry spans nbDayMin 3 to nbDayMax 5 and is the first to add an EvilWarlock, on a
        // NORMAL_AMBUSH map.
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.nbDayMax = 5;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4);
        ut1.addUnitArchetype(BattleConfig.UnitType.EvilWarlock, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        // nbDayMax is left unset here, so this is the only HARD entry in the method without an
        // upper value.
        ut1.nbDayMin = 6;
        // Only this call passes a fourth argument (2); every earlier addUnitArchetype call in this
        // file passes three.
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.EvilWarlock, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }

    public void hard()
    {
        UnitGroupArchetype ut1 = null;
        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 1;
        ut1.nbDayMax = 1;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 3, 3);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 2;
        ut1.nbDayMax = 2;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4);
        ut1.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 3;
        ut1.nbDayMax = 5;
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 4, 4);
        ut1.addUnitArchetype(BattleConfig.UnitType.EvilWarlock, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);

        ut1 = new UnitGroupArchetype();
        ut1.nbDayMin = 6;
        // hard() matches normal() entry for entry except here, where the zombie count is 5 instead
        // of 4; the fourth argument stays 2.
        ut1.addUnitArchetype(BattleConfig.UnitType.PeasantZombie, 5, 5, 2);
        ut1.addUnitArchetype(BattleConfig.UnitType.EvilWarlock, 1, 1);
        ut1.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
        ut1.difficulty = HexaEvent.DIFFICULTY.HARD;
        this.archetypes.Add(ut1);
    }
}
