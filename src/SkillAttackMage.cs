/// <summary>
/// Enables knockback after base init, reports an ammo count of five, and fills its description with
/// the skill's range.
/// </summary>
[System.Serializable]
public class SkillAttackMage : SkillAttack
{
    #region CONSTRUCTORS
    
    public SkillAttackMage()
    {
    }

    public override void initSkill()
    {
        base.initSkill();
        
        canKnockBack = true;
    }
    
    public override int getAmmo()
    {
        return 5;
    }

	#endregion

	#region DESCRIPTION

	public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), getRange());
	}
    
    #endregion
}
