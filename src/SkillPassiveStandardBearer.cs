/*
 * A passive skill: initSkill keeps the base setup and then marks it as both a skill and passive.
 */
using UnityEngine;

[System.Serializable]
public class SkillPassiveStandardBearer : Skill {
    public SkillPassiveStandardBearer() {

    }

    public override void initSkill() {
        base.initSkill();

        isSkill = true;
        isPassive = true;
    }

    public override string getIcon() {
        return SkillLibrary.getIcon(skillID) + "_select";
    }

    /// <summary>
    /// This returns the same "_select" name as getIcon, so both icon lookups give one icon.
    /// </summary>
    public override string getIconLock() {
        return SkillLibrary.getIcon(skillID) + "_select";
    }
}
