/*
 * Configures a mercenary unit. setup writes movement, range, vision and behaviour fields,
 * registers nine learnable skills and the passive, then picks life, strength, critical, dodge and
 * a starting item by idType. These fields are set before base.setup runs, and the single type
 * skill is added only after it. addSkills grants all three type skills at once.
 */
using System;

[System.Serializable]
public class UnitAlchemist : UnitSetup
{
	public UnitAlchemist()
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
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_SPRINT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_RAGE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_POISON);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_DAZZLE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_CONFUSE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_TRAP_BOMB);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_CRITICAL);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.ALCHEMIST_DASH);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_ALCHEMIST);

		// Variants 0 and 2 share stats and differ only in their item; variant 1 trades a life
		// point and all dodge for 20 critical. There is no default branch, so other idType values
		// leave these fields unchanged.
		switch (idType)
		{
			case 0:
				life = 6;
				strength = 2;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.POTION_INVISIBILITY, 1);
				stuff2 = null;
				break;
			case 1:
				life = 5;
				strength = 2;
				critical = 20;
				dodge = 0;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_GOLD, 1);
				stuff2 = null;
				break;
			case 2:
				life = 6;
				strength = 2;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1);
				stuff2 = null;
				break;
		}

		accuracy = 100;

		unit = base.setup(unit, level, idType);

		addSkillForType(unit);

		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		// Reads the inherited type field, not idType; because setup calls this after base.setup,
		// it sees whatever value that call leaves in type.
		switch (type)
		{
			case 0:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK));
				break;
			case 1:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ALCHEMIST_CRITICAL));
				break;
			case 2:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ALCHEMIST_DASH));
				break;
		}
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ALCHEMIST_KNOCKBACK));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ALCHEMIST_CRITICAL));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.ALCHEMIST_DASH));
	}
}
