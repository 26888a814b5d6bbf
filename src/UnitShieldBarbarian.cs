/*
 * Configures a shield-bearing melee enemy whose aggro covers all sides except the back, with
 * orderTurn 5, a 4-armor rune and the shield armor skill. The skill's id is listed in
 * skillsAvailable during setup, and both skill hooks also add it to unit.skills.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitShieldBarbarian : UnitSetup
{
	public UnitShieldBarbarian()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 25; 

		aggroType = UnitSetup.AGGRO_TYPE.ALL_WITHOUT_BACK;

		moveRange = 6; 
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
		critical = 10;
		accuracy = 95;

        // This records only the skill's id; the hooks below add the skill object itself.
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SHIELD_BARBARIAN_ARMOR);

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 4);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

		life = 5;
		strength = 2;    

		unit = base.setup(unit, level, idType);

		return unit;
	}

    public override void addSkillForType(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SHIELD_BARBARIAN_ARMOR));
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SHIELD_BARBARIAN_ARMOR));
    }
}
