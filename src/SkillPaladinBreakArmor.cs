/*
 * Paladin attack that cannot miss and has no cooldown. While it is selected, the caster carries a
 * buff with breakArmor equal to nbBreakArmor. selected adds that buff, and unselected removes the
 * same instance, so each selection must be followed by an unselection.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillPaladinBreakArmor : SkillAttackPaladin
{
	[NonSerialized] [DoNotSerialize]
	public Buff buffBreakArmor;
	[NonSerialized] [DoNotSerialize]
	public int nbBreakArmor = 1;

	public SkillPaladinBreakArmor()
	{
		isSkill = true;
		nbTurnCouldown = 0;
		nbMaxUseTurn = 1;

		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		getAttackData();

		isMissable = false;

		base.initSkill();
	}

	public override void selected()
	{
		buffBreakArmor = Buff.create(character);
		buffBreakArmor.breakArmor = nbBreakArmor;
		Singleton<BuffManager>.Instance.addBuff(character, buffBreakArmor);

		base.selected();
		base.focus();
		base.start();
	}

	public override void unselected()
	{
		Singleton<BuffManager>.Instance.deleteBuff(character, buffBreakArmor);

		base.unselected();
		base.end();
	}

	public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID), nbBreakArmor);
    }
}
