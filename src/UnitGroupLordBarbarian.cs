/*
 * Builds the LordBarbarian group as one HIGH_RANDOM archetype of four barbarian types, with the
 * mix chosen from the player's difficulty when the group is constructed.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupLordBarbarian : UnitGroupHuman
{
	public UnitGroupLordBarbarian()
	{
		UnitGroupArchetype newArchetype;
		
		// Any difficulty other than Normal takes the else branch. That branch differs only in
		// AxeBarbarian, passed 2,2 instead of 1,1; the lord, leader and shield barbarian entries
		// are identical in both.
		if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal)
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.HIGH_RANDOM);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LordBarbarian,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian,1,1);
			this.archetypes.Add(newArchetype);
		}
		
		else
		{
			newArchetype=new UnitGroupArchetype();
			newArchetype.nbDayMin=1;
			newArchetype.mapTypes.Add(BattleMap.TYPE.HIGH_RANDOM);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LordBarbarian,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.AxeBarbarian,2,2);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.LeaderBarbarian,1,1);
			newArchetype.addUnitArchetype(BattleConfig.UnitType.ShieldBarbarian,1,1);
			this.archetypes.Add(newArchetype);
		}
		
	}
}
