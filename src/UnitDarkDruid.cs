/*
 * Configures the dark druid: it fixes range and defense modes, registers three druid skills as
 * available plus a passive, picks life, strength, critical and dodge from idType, runs base setup,
 * then adds the one skill matching the unit's type.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitDarkDruid : UnitSetup
{
	public UnitDarkDruid () : base() {
		mercenary = true;
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		battlePAMax = 2;
		moveRange = 3;

		attackMinRange = 0;
		attackMaxRange = 1;

		fovRangeNight = 3;
		fovRangeDay = 3;
		
		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;

		unit.skillsAvailable.Add(SkillLibrary.SKILL.DARKDRUID_PACT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.DARKDRUID_DRAIN);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.DARKDRUID_NOVA);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_DARKDRUID);

		// An idType other than 0, 1 or 2 leaves these four fields as they were.
		switch(idType){
		case 0:
			life = 12;
			strength = 6;

			critical = 20;
			dodge = 0;
			break;

		case 1:
			life = 8;
			strength = 6;

			critical = 0;
			dodge = 20;
			break;

		case 2:
			life = 12;
			strength = 4;

			critical = 20;
			dodge = 0;
			break;
		}

		accuracy = 95;
		
		unit = base.setup(unit, level, idType);
		
		// Called after base setup; subclasses can override it to add nothing.
		addSkillForType(unit);
		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		// Switches on the type field, not the idType parameter; other values add no skill.
		switch(type){
		case 0:
			unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARKDRUID_PACT));
			break;
		
		case 1:
			unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARKDRUID_DRAIN));
			break;
		
		case 2:
			unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARKDRUID_NOVA));
			break;
		}

	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARKDRUID_PACT));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARKDRUID_DRAIN));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARKDRUID_NOVA));
	}
}
