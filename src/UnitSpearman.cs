/*
 * Configures a unit as the spearman mercenary class. It fills the range, vision and reaction
 * fields and adds nine skills to the level-up pool. A switch on idType gives each variant life 6
 * and strength 4, with critical and dodge traded between 0, 10 and 20 and a different starting
 * item. UnitSetup.setup then copies the fields and builds the XP table. addSkillForType then
 * grants the one skill matching the variant.
 */
using System;
using UnityEngine;
[Serializable]
public class UnitSpearman : UnitSetup
{
    public UnitSpearman()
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
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_SPRINT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_RAGE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_IGNORE_ARMOR);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_KNOCKBACK);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_BLEEDING);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_CONFUSE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_POWERATTACK);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_BREAKARMOR);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.SPEARMAN_PROTECTION);
        unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_SPEARMAN);
        // This switch never assigns stuff2, so it keeps the field's current value, which is null
        // on a fresh instance. An idType outside 0 to 2 changes no field here.
        switch (idType)
        {
            case 0:
                this.life = 6;
                this.strength = 4;
                this.critical = 10;
                this.dodge = 10;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1);
                break;

            case 1:
                this.life = 6;
                this.strength = 4;
                this.critical = 0;
                this.dodge = 20;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL2, 1);
                // Only the rune has its effects cleared, while the potion and amulet are kept as
                // ItemLibrary.get returns them.
                this.stuff1.clearEffects();
                break;

            case 2:
                this.life = 6;
                this.strength = 4;
                this.critical = 20;
                this.dodge = 0;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_AMULET_STRENGTH, 1);
                break;
        }
        this.accuracy = 95;
        unit = base.setup(unit, level, idType);
        // This call must follow base.setup, which sets this.type from idType.
        this.addSkillForType(unit);
        return unit;
    }
    public override void addSkillForType(Unit unit)
    {
        switch (this.type)
        {
            case 0:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SPEARMAN_KNOCKBACK));
                break;

            case 1:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SPEARMAN_PROTECTION));
                break;

            case 2:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SPEARMAN_POWERATTACK));
                break;
        }
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SPEARMAN_KNOCKBACK));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SPEARMAN_PROTECTION));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SPEARMAN_POWERATTACK));
    }
}
