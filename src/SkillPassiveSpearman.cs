/*
 * A passive skill whose initialization runs the base setup first and then sets its skill and
 * passive flags.
 */
using UnityEngine;

[System.Serializable]
public class SkillPassiveSpearman : Skill {
    public SkillPassiveSpearman() {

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
    /// The locked icon name is the same "_select" name that getIcon builds.
    /// </summary>
    public override string getIconLock() {
        return SkillLibrary.getIcon(skillID) + "_select";
    }
}
