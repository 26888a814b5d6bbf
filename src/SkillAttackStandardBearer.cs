/*
 * An attack with ammo fixed at 1 and a description that takes no parameters.
 */
using UnityEngine;

[System.Serializable]
public class SkillAttackStandardBearer : SkillAttack {
    
	public SkillAttackStandardBearer()
	{
	}

    public override int getAmmo()
    {
        return 1;
    }

    public override string getDescription()
    {
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {});
    }
}
