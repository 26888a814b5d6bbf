/*
 * Builds the table of wolf encounter templates that this animal group offers, each one a
 * UnitGroupArchetype giving a day window, the units to spawn, the allowed battle map types and a
 * difficulty tag. The constructor first appends five EASY single-wolf templates covering days 1 to
 * 6. It then reads the current player's game difficulty and appends a second set of twelve HARD
 * templates, one per day from 1 to 12, through normal() or hard(). Every template goes into the
 * inherited archetypes list, so that list is the only state these methods share.
 */
using UnityEngine;

/// <summary>
/// The class declares no fields of its own; everything it builds is stored in the inherited
/// archetypes list, in the order the blocks below run.
/// </summary>
[System.Serializable]
public class UnitGroupWolves : UnitGroupAnimal
{
	
	/// <summary>
	/// base() runs before this body, so the Add calls here assume the inherited archetypes list
	/// already exists by then. The list ends with 17 entries: 5 from here plus 12 from whichever of
	/// normal() or hard() is called.
	/// </summary>
	public UnitGroupWolves():base()
	{
		UnitGroupArchetype archetype = null;
		// Each block rebinds archetype to a new object before setting it up. Editing the previous
		// object instead would change an entry that has already been added to archetypes.
		archetype=new UnitGroupArchetype();
		// nbDayMin and nbDayMax are both 1, so this template's window is the single day 1.
		archetype.nbDayMin=1;
		archetype.nbDayMax=1;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.EASY;
		archetypes.Add(archetype);
			
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=2;
		archetype.nbDayMax=2;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.EASY;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=3;
		// This is the first window wider than one day, covering days 3 to 4, and it overlaps the
		// next template, which starts at day 4.
		archetype.nbDayMax=4;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.EASY;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=4;
		archetype.nbDayMax=5;
		// This call passes a third count argument, 2, that the earlier wolf templates do not pass;
		// the meaning of that argument lives in addUnitArchetype.
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 1,1,2);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.EASY;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		// Only nbDayMin is set here, so nbDayMax keeps whatever value UnitGroupArchetype gives it
		// by default.
		archetype.nbDayMin=6;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 1,1,3);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.EASY;
		archetypes.Add(archetype);
		
		// Only Normal selects normal(); every other difficulty value, not just a hard setting,
		// falls through to hard(). Player.GetInstance() must return a player at construction time,
		// because currentDifficulty is read from it directly.
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal)
			normal();
		else
			hard();
	}
	
	/// <summary>
	/// Appends twelve HARD templates, one for each day from 1 to 12. Because the method is public,
	/// each extra call appends another twelve entries to archetypes without removing the earlier
	/// ones.
	/// </summary>
	public void normal()
	{
		UnitGroupArchetype archetype = null;
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=1;
		archetype.nbDayMax=1;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		// Every template added in this method is tagged HARD, while the constructor's own
		// templates are tagged EASY. Both sets stay in archetypes together.
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=2;
		archetype.nbDayMax=2;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=3;
		archetype.nbDayMax=3;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=4;
		archetype.nbDayMax=4;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		// Day 4 is the first template to mix two unit types, with 2 Wolf and 1 ChiefWolf. From
		// here on, ChiefWolf counts grow with the day.
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=5;
		archetype.nbDayMax=5;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=6;
		archetype.nbDayMax=6;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 2,2);
		// At day 6 the map type changes from SMALL_RANDOM to NORMAL_AMBUSH, which is used for days
		// 6 to 8.
		archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=7;
		archetype.nbDayMax=7;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=8;
		archetype.nbDayMax=8;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 3,3);
		archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=9;
		archetype.nbDayMax=9;
		// Wolf is added twice in this template, with counts 3 and 4 and third arguments 1 and 2.
		// Both entries are kept as separate unit archetypes within the same group.
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 1,1);
		// Days 9 to 12 use HIGH_AMBUSH. The wolf pair stays fixed at counts 3 and 4, while
		// ChiefWolf rises by one each day, from 1 to 4.
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=10;
		archetype.nbDayMax=10;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=11;
		archetype.nbDayMax=11;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 3,3);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		// nbDayMax is not assigned, matching the constructor's day-6 template, so the upper bound
		// of this last HARD entry comes from the UnitGroupArchetype default.
		archetype.nbDayMin=12;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 4,4);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
	}
	
	/// <summary>
	/// Chosen for every difficulty other than Normal. It appends twelve HARD templates for days 1
	/// to 12, built the same way as in normal(): same unit counts per day and SMALL_RANDOM,
	/// NORMAL_AMBUSH and HIGH_AMBUSH for days 1–5, 6–8 and 9–12.
	/// </summary>
	public void hard()
	{
		UnitGroupArchetype archetype = null;
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=1;
		archetype.nbDayMax=1;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=2;
		archetype.nbDayMax=2;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=3;
		archetype.nbDayMax=3;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=4;
		archetype.nbDayMax=4;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		// Day 4 again introduces the first ChiefWolf, added alongside 2 Wolf.
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=5;
		archetype.nbDayMax=5;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.SMALL_RANDOM);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=6;
		archetype.nbDayMax=6;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 2,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 2,2);
		// The map type moves to NORMAL_AMBUSH at day 6 here as well.
		archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=7;
		archetype.nbDayMax=7;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=8;
		archetype.nbDayMax=8;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 3,3);
		archetype.mapTypes.Add(BattleMap.TYPE.NORMAL_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=9;
		archetype.nbDayMax=9;
		// Two Wolf entries with third arguments 1 and 2 appear from day 9 onward, exactly as in
		// normal().
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 1,1);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=10;
		archetype.nbDayMax=10;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 2,2);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=11;
		archetype.nbDayMax=11;
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 3,3);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
		
		archetype=new UnitGroupArchetype();
		archetype.nbDayMin=12;
		// This final template sets only nbDayMin = 12 and has the largest ChiefWolf count in the
		// table, 4.
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 3,3,1);
		archetype.addUnitArchetype(BattleConfig.UnitType.Wolf, 4,4,2);
		archetype.addUnitArchetype(BattleConfig.UnitType.ChiefWolf, 4,4);
		archetype.mapTypes.Add(BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		archetypes.Add(archetype);
	}
}
