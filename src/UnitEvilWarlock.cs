/*
 * Configures a ranged enemy with range 1 to 3, nbXPGive 20 and no aggro, whose dodge, critical and
 * accuracy grow with the current floor. Its setup does not call addSkillForType, and both skill
 * methods add the teleport skill.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitEvilWarlock : UnitSetup
{
	public UnitEvilWarlock()
	{
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 20;
		
		moveRange = 2;
		battlePAMax = 2;
		moveMaxUsePerTurn = 0;
		attackMaxUsePerTurn = 0;
		attackMinRange = 1;
		attackMaxRange = 3;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = false;
		hasAggro = false;
		dodge = 0;
		critical = 0;
		accuracy = 95;
		orderTurn = -5;
		life = 10;
		strength = 2;
		// Each bonus is a config multiplier times floorCurrent, rounded by Mathf.RoundToInt and
		// added to the base; for example 0.4 × 4 = 1.6 rounds to 2, giving dodge 2.
		dodge += UnityEngine.Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += UnityEngine.Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += UnityEngine.Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);
		
		unit = base.setup(unit, level, idType);

		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.WARLOCK_TELEPORT));
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.WARLOCK_TELEPORT));
	}
}
