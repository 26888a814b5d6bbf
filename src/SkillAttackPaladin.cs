/// <summary>
/// Keeps every SkillAttack behaviour and only builds its description from the skill ID, with no
/// extra values.
/// </summary>
[System.Serializable]
public class SkillAttackPaladin : SkillAttack
{
    #region CONSTRUCTORS
    
    public SkillAttackPaladin()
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
