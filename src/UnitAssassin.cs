/*
 * Configures a mercenary melee unit with a front-and-behind aggro type and backstab off. setup
 * sets movement, range, vision and behaviour fields, registers eight learnable skills and the
 * passive, then chooses stats and a starting item by idType before calling base.setup. Afterwards
 * one type skill plus stealth is added to the active skills, while addSkills grants all three type
 * skills plus stealth.
 */
using System;

[System.Serializable]
public class UnitAssassin : UnitSetup
{
	public UnitAssassin()
	{
		mercenary = true;
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		aggroType = UnitSetup.AGGRO_TYPE.FRONT_BEHIND;
		hasBackStab = false;
		battlePAMax = 2;
		moveRange = 4;
		attackMinRange = 0;
		attackMaxRange = 1;
		fovRangeNight = 3;
		fovRangeDay = 3;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_SPRINT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_RAGE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_KNIFE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_MURDER);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_STEAL);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_DASH);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_CRITICAL);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ASSASSIN_STEALTH);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_ASSASSIN);

		// Every variant has 6 life and 4 strength, and they split 20 points between critical and
		// dodge as 20/0, 0/20 or 10/10. There is no default case, so other idType values keep the
		// fields' earlier values.
		switch (idType)
		{
			case 0:
				life = 6;
				strength = 4;
				critical = 20;
				dodge = 0;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.LOCKPICK, 1);
				stuff2 = null;
				break;
			case 1:
				life = 6;
				strength = 4;
				critical = 0;
				dodge = 20;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_FOUR_LEAF_CLOVER, 1);
				stuff2 = null;
				break;
			case 2:
				life = 6;
				strength = 4;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.GOLD, 5);
				stuff2 = null;
				break;
		}

		accuracy = 95;

		unit = base.setup(unit, level, idType);

		addSkillForType(unit);

		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		switch (type)
		{
			case 0:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_CRITICAL));
				break;
			case 1:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_DASH));
				break;
			case 2:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_KNIFE));
				break;
		}
		
		// This sits outside the switch, so stealth is added whatever type holds, even a value no
		// case matches.
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_STEALTH));
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_CRITICAL));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_DASH));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_KNIFE));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ASSASSIN_STEALTH));
	}
}
