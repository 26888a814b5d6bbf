/// <summary>
/// Keeps every SkillAttack behaviour and only builds its description with the skill's range filled
/// in.
/// </summary>
[System.Serializable]
public class SkillAttackArcher : SkillAttack
{
    #region CONSTRUCTORS
    
    public SkillAttackArcher()
    {
    }

	#endregion
	
	#region DESCRIPTION

	public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), getRange());

    }
    
    #endregion
}
