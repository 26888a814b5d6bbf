/// <summary>
/// Reports a fixed ammo count of one and builds its description from the skill ID alone; endAttack
/// just defers to the base.
/// </summary>
[System.Serializable]
public class SkillAttackAssassin : SkillAttack
{
	#region VARIABLES

	[System.NonSerialized]
	[DoNotSerialize]
	public bool stopInvisible;

	#endregion

	#region CONSTRUCTORS

	public SkillAttackAssassin()
	{
	}

	public override void endAttack()
	{
		base.endAttack();
	}

	public override int getAmmo()
	{
		return 1;
	}
	
	#endregion

	#region DESCRIPTION

	public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
	}
    
    #endregion
}
