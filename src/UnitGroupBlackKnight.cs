/*
 * Builds a group of one archetype holding a single BlackKnight on a NORMAL_RANDOM map, the same on
 * every difficulty.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBlackKnight : UnitGroupHuman
{
	public UnitGroupBlackKnight()
	{
		UnitGroupArchetype newArchetype;
		
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.NORMAL_RANDOM);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.BlackKnight,1,1);
			this.archetypes.Add(newArchetype);
			

	}
}
