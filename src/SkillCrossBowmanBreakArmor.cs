/*
 * While this skill is selected, the attacker carries a buff with breakArmor 2, so attacks resolved
 * in that window use it. The buff is added in selected and removed in unselected. The shot cannot
 * miss, and the description fills in nbBreakArmor.
 */
using UnityEngine;

[System.Serializable]
public class SkillCrossBowmanBreakArmor : SkillAttackCrossBowman
{
	[System.NonSerialized]
	[DoNotSerialize] public int nbBreakArmor = 2;
	/// <summary>
	/// Holds the buff added in selected so unselected deletes that same instance.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize] public Buff buffBreakArmor;

	public SkillCrossBowmanBreakArmor()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override bool checkUse()
	{
		if (!base.checkUse())
			return (false);

		return (true);
	}
	public override void initSkill()
	{
		getAttackData();

		isMissable = false;
		base.initSkill();
	}
	public override void selected()
	{
		// A new buff is created on every selection; its reference replaces the previous one.
		buffBreakArmor = Buff.create(character);
		buffBreakArmor.breakArmor = nbBreakArmor;
		Singleton<BuffManager>.Instance.addBuff(character, buffBreakArmor);

		base.selected();
		focus();
		start();
	}
	public override void unselected()
	{
		// Removed before base.unselected runs.
		Singleton<BuffManager>.Instance.deleteBuff(character, buffBreakArmor);

		base.unselected();
		end();
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		return (true);
	}
	public override string getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID), nbBreakArmor));
	}
}
