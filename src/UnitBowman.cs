/*
 * Configures a mercenary ranged unit with range 1 to 3, vigilance on and aggro off. setup sets
 * these fields, registers seven learnable skills and the passive, and picks stats and a starting
 * item by idType. It then runs base.setup before adding one type skill, while addSkills adds all
 * three type skills.
 */
using System;

[System.Serializable]
public class UnitBowman : UnitSetup
{
	public UnitBowman()
	{
		mercenary = true;
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		battlePAMax = 2;
		moveRange = 2;
		attackMinRange = 1;
		attackMaxRange = 3;
		fovRangeNight = 3;
		fovRangeDay = 3;
		guardMod = false;
		vigilanceMod = true;
		opportunityMod = false;
		hasAggro = false;
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_SPRINT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_RAGE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_WATCHTOWER);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_MULTISHOT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_RAINARROW);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_BETTER_SHOT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ARCHER_BLEEDING);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_ARCHER);

		// All variants have 6 life and 3 strength; 0 and 2 split critical and dodge 10/10, and 1
		// takes 20 critical and no dodge. Without a default case, other idType values leave the
		// stats untouched.
		switch (idType)
		{
			case 0:
				life = 6;
				strength = 3;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.FOOD_MEAT, 1);
				stuff2 = null;
				break;
			case 1:
				life = 6;
				strength = 3;
				critical = 20;
				dodge = 0;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_PILLOW, 1);
				stuff2 = null;
				break;
			case 2:
				life = 6;
				strength = 3;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL, 1);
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
		// Keyed on the inherited type field, read after base.setup, rather than on the idType
		// argument passed to setup.
		switch (type)
		{
			case 0:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ARCHER_WATCHTOWER));
				break;
			case 1:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ARCHER_MULTISHOT));
				break;
			case 2:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ARCHER_RAINARROW));
				break;
		}
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ARCHER_WATCHTOWER));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ARCHER_MULTISHOT));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ARCHER_RAINARROW));
	}
}
