/*
 * Configures a unit as the scout mercenary class. It sets the fields that base.setup copies onto
 * the unit: a shorter move, attack range 1 to 2, no aggro, and vigilance kept while guard and
 * opportunity are dropped. It also adds ten skills to the level-up pool and sets a passive. A
 * switch on idType picks the variant's stats and starting item. After base.setup has copied the
 * fields and built the XP table, addSkillForType grants the variant's skill.
 */
using System;
using UnityEngine;
[Serializable]
public class UnitScout : UnitSetup
{
    public UnitScout()
    {
        this.mercenary = true;
    }
    public override Unit setup(Unit unit, int level, int idType)
    {
        this.battlePAMax = 2;
        this.moveRange = 2;
        this.attackMinRange = 1;
        this.attackMaxRange = 2;
        this.fovRangeNight = 3;
        this.fovRangeDay = 3;
        // Unlike the paladin, spearman and standard-bearer, guard and opportunity are off and
        // vigilance is on, and base.setup nulls the unit's skill for each flag that is false.
        this.guardMod = false;
        this.vigilanceMod = true;
        this.opportunityMod = false;
        // No other setup here clears this, and base.setup copies it to unit.hasAggro.
        this.hasAggro = false;
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_SPRINT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_RAGE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_BOOMERANG_CRIPPLING);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_DAZZLE_TRAP);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_TAUNT_TRAP);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_EAGLE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_MULTISHOT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_CRITICAL);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SCOUT_DASH);
        unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_SCOUT);
        // Variant 2 trades life for damage, with life 3 instead of 6 and strength 4 instead of 2.
        // An idType outside 0 to 2 leaves the fields unchanged.
        switch (idType)
        {
            case 0:
                this.life = 6;
                this.strength = 2;
                this.critical = 20;
                this.dodge = 0;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED, 1);
                this.stuff2 = null;
                break;

            case 1:
                this.life = 6;
                this.strength = 2;
                this.critical = 20;
                this.dodge = 0;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_MAP, 1);
                this.stuff2 = null;
                break;

            case 2:
                this.life = 3;
                this.strength = 4;
                this.critical = 10;
                this.dodge = 10;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL2, 1);
                this.stuff1.clearEffects();
                this.stuff2 = null;
                break;
        }
        this.accuracy = 95;
        unit = base.setup(unit, level, idType);
        // addSkillForType switches on this.type, which base.setup has just set from idType, so it
        // cannot run earlier.
        this.addSkillForType(unit);
        return unit;
    }
    public override void addSkillForType(Unit unit)
    {
        switch (this.type)
        {
            case 0:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SCOUT_EAGLE));
                break;

            case 1:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SCOUT_CRITICAL));
                break;

            case 2:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING));
                break;
        }
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SCOUT_EAGLE));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SCOUT_CRITICAL));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SCOUT_BOOMERANG_BLEEDING));
    }
}
