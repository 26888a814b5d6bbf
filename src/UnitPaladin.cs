/*
 * Configures a unit as the paladin mercenary class by filling the protected stat fields, adding
 * the class skill pool and passive, and choosing life, strength, critical, dodge and starting item
 * by variant. It then calls UnitSetup.setup, which copies those fields onto the unit and builds
 * the level table. Last, it grants the one skill tied to the chosen variant.
 */
using System;
using UnityEngine;
[Serializable]
public class UnitPaladin : UnitSetup
{
    public UnitPaladin()
    {
        // Being a mercenary makes base.setup build a fixed ten-level XP table and leave level
        // points unspent instead of auto-rolling them.
        this.mercenary = true;
    }
    public override Unit setup(Unit unit, int level, int idType)
    {
        // Every field here must be set before base.setup runs, because that call copies them onto
        // the unit.
        this.aggroType = AGGRO_TYPE.ALL_WITHOUT_BACK;
        this.battlePAMax = 2;
        this.moveRange = 3;
        this.attackMinRange = 0;
        this.attackMaxRange = 1;
        this.fovRangeNight = 3;
        this.fovRangeDay = 3;
        this.guardMod = true;
        this.vigilanceMod = false;
        this.opportunityMod = true;
        // These entries form the pool that getSkills and getRandomSkill draw from, not skills the
        // unit can use yet.
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_SPRINT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_RAGE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_STUNATTACK);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_TAUNT);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_EARTHQUAKE);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_LIFE_ATTACK);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_BREAK_ARMOR);
        unit.skillsAvailable.Add(SkillLibrary.SKILL.PALADIN_PROTECTION);
        unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PASSIVE_PALADIN);
        // An idType other than 0, 1 or 2 matches no case and leaves the stat fields and stuff1 at
        // their prior values.
        switch (idType)
        {
            case 0:
                this.life = 6;
                this.strength = 4;
                this.critical = 0;
                this.dodge = 20;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1);
                this.stuff2 = null;
                break;

            case 1:
                this.life = 8;
                this.strength = 3;
                this.critical = 0;
                this.dodge = 10;
                this.stuff1 = ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1);
                this.stuff2 = null;
                break;

            case 2:
                this.life = 6;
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
        // This must come after base.setup, because this.type is only set to idType there.
        this.addSkillForType(unit);
        return unit;
    }
    public override void addSkillForType(Unit unit)
    {
        switch (this.type)
        {
            case 0:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.PALADIN_TAUNT));
                break;

            case 1:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.PALADIN_LIFE_ATTACK));
                break;

            case 2:
                unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.PALADIN_EARTHQUAKE));
                break;
        }
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.PALADIN_TAUNT));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.PALADIN_LIFE_ATTACK));
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.PALADIN_EARTHQUAKE));
    }
}
