/*
 * Builds the LordWolf group, which derives from UnitGroupAnimal rather than UnitGroupHuman, as one
 * TINY_RANDOM archetype sized by the difficulty read at construction.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupLordWolf : UnitGroupAnimal
{
	public UnitGroupLordWolf()
	{
		UnitGroupArchetype newArchetype;

		// Outside Normal only the Wolf arguments change, 2,2 instead of 1,1; the LordWolf entry is
		// the same in both branches.
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal)
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LordWolf,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.Wolf,1,1);
			this.archetypes.Add(newArchetype);
		}

		else
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LordWolf,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.Wolf,2,2);
			this.archetypes.Add(newArchetype);
		}
	}
}
