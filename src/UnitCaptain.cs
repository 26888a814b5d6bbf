/*
 * Configures a melee enemy with 25 life, FRONT aggro and orderTurn 5, with no items equipped. Both
 * skill hooks give it the group heal skill.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitCaptain : UnitSetup
{
	public UnitCaptain()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 25; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT;

		moveRange = 3; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;

		attackMinRange = 0;
		attackMaxRange = 1;

		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;
		
		orderTurn = 5;
		
		dodge = 5;
		critical = 20;
		accuracy = 95;

		life = 25;
		strength = 2;

		unit = base.setup(unit, level, idType);

		return unit;
	}

    /// <summary>
    /// This hook and addSkills both append the same group heal skill to unit.skills.
    /// </summary>
    public override void addSkillForType(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CAPTAIN_HEAL_GROUP));
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CAPTAIN_HEAL_GROUP));
    }
}
