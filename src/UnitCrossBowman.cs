/*
 * Configures a mercenary ranged unit. setup writes movement, range, vision and behaviour fields,
 * registers nine learnable skills and the passive, then picks stats and a starting item by idType.
 * base.setup runs after those fields are set, and only then is one type skill added to the active
 * skills. addSkills grants all three type skills instead.
 */
using System;

[System.Serializable]
public class UnitCrossBowman : UnitSetup
{
	public UnitCrossBowman()
	{
		mercenary = true;
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		battlePAMax = 2;
		moveRange = 2;
		attackMinRange = 1;
		attackMaxRange = 0;
		fovRangeNight = 3;
		fovRangeDay = 3;
		guardMod = false;
		vigilanceMod = true;
		opportunityMod = false;
		hasAggro = false;
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_SPRINT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_RAGE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_CRIPPLING);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_PIERCING);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_DEADLY);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_IGNOREARMOR);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_FAST_SHOT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.CROSSBOWMAN_MULTISHOT);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_CROSSBOWMAN);

		// Life is 6 and strength 3 throughout; critical and dodge split 20/0, 10/10 and 0/20 for
		// variants 0 to 2, with two silver in variant 1. There is no default case, so other values
		// keep the earlier stats and item.
		switch (idType)
		{
			case 0:
				life = 6;
				strength = 3;
				critical = 20;
				dodge = 0;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.FIRECAMP, 1);
				stuff2 = null;
				break;
			case 1:
				life = 6;
				strength = 3;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_SILVER, 2);
				stuff2 = null;
				break;
			case 2:
				life = 6;
				strength = 3;
				critical = 0;
				dodge = 20;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOTS, 1);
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
		// Selected by the inherited type field after base.setup; type 2 gets the rage skill, which
		// is also in the learnable list.
		switch (type)
		{
			case 0:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CROSSBOWMAN_DEADLY));
				break;
			case 1:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR));
				break;
			case 2:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CROSSBOWMAN_RAGE));
				break;
		}
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CROSSBOWMAN_DEADLY));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CROSSBOWMAN_BREAKARMOR));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.CROSSBOWMAN_RAGE));
	}
}
