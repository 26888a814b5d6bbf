/*
 * Configures a mercenary melee unit with guard and opportunity on. setup writes movement, range
 * and vision, registers nine learnable skills and the passive, and chooses stats and a starting
 * item by idType. It then calls base.setup and adds one type skill, while addSkills adds all three
 * type skills.
 */
using System;

[System.Serializable]
public class UnitHero : UnitSetup
{
	public UnitHero()
	{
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
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_SPRINT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_RAGE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_SPIEL);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_DISGUISE);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_WATCHYOURSELF);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_ROYALATK);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_STUN);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_MULTISHOT);
		unit.skillsAvailable.Add(SkillLibrary.SKILL.HERO_PROTECTION);
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_HERO);

		// All variants have 7 life and 4 strength and split critical and dodge 10/10, 20/0 or
		// 0/20. Unlike the other mercenaries, stuff2 is not assigned here, so it keeps any value
		// it held. Other idType values fall through with no change.
		switch (idType)
		{
			case 0:
				life = 7;
				strength = 4;
				critical = 10;
				dodge = 10;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_IRON, 1);
				break;
			case 1:
				life = 7;
				strength = 4;
				critical = 20;
				dodge = 0;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_RINGXP, 1);
				break;
			case 2:
				life = 7;
				strength = 4;
				critical = 0;
				dodge = 20;
				stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_COMPASS, 1);
				break;
		}

		accuracy = 95;

		unit = base.setup(unit, level, idType);

		addSkillForType(unit);

		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		// Uses the inherited type field, read after base.setup, not the idType argument.
		switch (type)
		{
			case 0:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.HERO_DISGUISE));
				break;
			case 1:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.HERO_MULTISHOT));
				break;
			case 2:
				unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.HERO_WATCHYOURSELF));
				break;
		}
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.HERO_DISGUISE));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.HERO_MULTISHOT));
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.HERO_WATCHYOURSELF));
	}
}
