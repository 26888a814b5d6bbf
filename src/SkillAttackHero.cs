/// <summary>
/// Keeps every SkillAttack behaviour and only builds its description from the skill ID, with no
/// range value.
/// </summary>
[System.Serializable]
public class SkillAttackHero : SkillAttack
{
    #region CONSTRUCTORS
    
    public SkillAttackHero()
    {
    }

	#endregion
	
	#region DESCRIPTION

	public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
	}
    
    #endregion
}
