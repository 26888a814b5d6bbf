/*
 * Configures a unit as the standard-bearer mercenary class. It has the same movement, range,
 * vision and reaction setup as the paladin and spearman, nine class skills in the level-up pool,
 * and a class passive. The idType switch picks one of three stat spreads and a starting item.
 * UnitSetup.setup then copies the fields onto the unit and builds the ten-level XP table.
 * addSkillForType finally adds the variant skill, one of damage banner, protection banner or axe
 * throw.
 */
using System;
using UnityEngine;
[Serializable]
public class UnitStandardbearer : UnitSetup
{
    public UnitStandardbearer()
    {
        this.mercenary = true;
    }
    public override Unit setup(Unit unit, int level, int idType)
    {
        this.battlePAMax = 2;
        this.moveRange = 3;
        this.attackMinRange = 0;
        this.attackMaxRange = 1;
        this.fovRangeNight = 3;
        this.fovRangeDay = 3;
        this.guardMod = true;
        this.vigilanceMod = false;
        this.opportunityMod = true;
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_SPRINT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_RAGE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_BEARER_MOVE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_MULTI_ATTACK);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_BREAK_ARMOR);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.STANDARDBEARER_PROTECTION);
        unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_STANDARDBEARER);
        // Only 0, 1 and 2 are handled, and any other idType leaves life, strength, critical, dodge
        // and both items as they were.
        switch (idType)
        {
            case 0:
                this.life = 7;
                this.strength = 3;
                this.critical = 10;
                this.dodge = 10;
                // Among these class setups, this is the only starting item requested with 2
                // instead of 1 as the second argument.
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_IRON, 2);
                this.stuff2 = null;
                break;

            case 1:
                this.life = 6;
                this.strength = 4;
                this.critical = 20;
                this.dodge = 0;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_PENDULUM, 1);
                this.stuff2 = null;
                break;

            case 2:
                this.life = 6;
                this.strength = 4;
                this.critical = 0;
                this.dodge = 20;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL2, 1);
                // The rune's effects are cleared before it becomes starting gear, as in the other
                // rune-carrying variants.
                this.stuff1.clearEffects();
                this.stuff2 = null;
                break;
        }
        this.accuracy = 95;
        unit = base.setup(unit, level, idType);
        // This runs after base.setup, because this.type is assigned there from idType.
        this.addSkillForType(unit);
        return unit;
    }
    public override void addSkillForType(Unit unit)
    {
        switch (this.type)
        {
            case 0:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE));
                break;

            case 1:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT));
                break;

            case 2:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE));
                break;
        }
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.STANDARDBEARER_BEARER_DAMAGE));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.STANDARDBEARER_BEARER_PROT));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.STANDARDBEARER_THROW_AXE));
    }
}
