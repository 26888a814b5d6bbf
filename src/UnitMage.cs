/*
 * Configures a mercenary caster with range 1 to 3, vigilance on and aggro off. setup sets these
 * fields, registers seven learnable skills and the passive, then picks stats and a starting item
 * by idType. base.setup runs after the fields are in place and one type skill is added afterward,
 * while addSkills adds all three.
 */
using System;

[System.Serializable]
public class UnitMage : UnitSetup
{
	public UnitMage()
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
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_SPRINT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_RAGE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_CONFUSE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_CRIPPLING);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_WALL);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_TELEPORT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.MAGE_SHIELD);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_MAGE);

		// Variant 1 is the outlier with 5 life, 4 strength and 20 critical; 0 and 2 keep 6 life
		// and 3 strength and split critical and dodge 10/10 or 0/20. Other idType values change
		// nothing.
		switch (idType)
		{
			case 0:
				life = 6;
				strength = 3;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_CLOTH, 2);
				stuff2 = null;
				break;
			case 1:
				life = 5;
				strength = 4;
				critical = 20;
				dodge = 0;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1);
				stuff2 = null;
				break;
			case 2:
				life = 6;
				strength = 3;
				critical = 0;
				dodge = 20;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.SCROLL_REZ, 2);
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
		// Reads the inherited type field after base.setup, not idType.
		switch (type)
		{
			case 0:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.MAGE_WALL));
				break;
			case 1:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.MAGE_SHIELD));
				break;
			case 2:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.MAGE_TELEPORT));
				break;
		}
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.MAGE_WALL));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.MAGE_SHIELD));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.MAGE_TELEPORT));
	}
}
