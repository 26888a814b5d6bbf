/*
 * Defines a hard enemy group, available from day one, with one warlock and six zombies on
 * high-ambush maps.
 */
using UnityEngine;
using static BattleConfig;

[System.Serializable]
public class UnitGroupTest : UnitGroupAnimal {

	public UnitGroupTest()
	{
		UnitGroupArchetype archetype;

		archetype = new UnitGroupArchetype();
		archetype.nbDayMin = 1;
		archetype.addUnitArchetype (UnitType.EvilWarlock,1,1);
		archetype.addUnitArchetype (UnitType.PeasantZombie,6,6,-4);
		archetype.mapTypes.Add (BattleMap.TYPE.HIGH_AMBUSH);
		archetype.difficulty = HexaEvent.DIFFICULTY.HARD;

		archetypes.Add (archetype);
		// Both list entries refer to one shared archetype object, so a change through either entry
		// changes both.
		archetypes.Add (archetype);

	}
}
