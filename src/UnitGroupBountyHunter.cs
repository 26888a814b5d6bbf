/*
 * Defines one HARD archetype of bandits, crossbowmen and a bomb thrower on a HIGH_RANDOM map.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBountyHunter : UnitGroupHuman
{
	public UnitGroupBountyHunter()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		// ThiefBandit is added by two separate calls with different arguments, 5,5,2 and 2,2,1,
		// rather than by one combined call.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.ThiefBandit,5,5,2);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.ThiefBandit,2,2,1);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.CrossBowBandit,1,1,1);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.ThiefBomb,1,1,1);
		newArchetype.mapTypes.Add(BattleMap.TYPE.HIGH_RANDOM);
		newArchetype.difficulty=HexaEvent.DIFFICULTY.HARD;
		this.archetypes.Add(newArchetype);
	}
}
