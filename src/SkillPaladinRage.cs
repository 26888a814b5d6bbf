/*
 * Paladin attack with no action-point cost that keeps the base hit rules and shows the shared rage
 * lock icon; it matches SkillMageRage on SkillAttackPaladin.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillPaladinRage : SkillAttackPaladin
{
	public SkillPaladinRage()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;

		unfocusUnit = true;
		mustInteractWithBattle = true;

		// Overrides the cost set by SkillAttackPaladin, so using the skill spends no action
		// points.
		nbPACost = 0;
	}

	public override void initSkill()
	{
		getAttackData();

		base.initSkill();
	}

	public override void selected()
	{
		base.selected();
		base.focus();
		base.start();
	}

	public override void unselected()
	{
		base.unselected();
		base.end();
	}

    public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }

	public override string getIconLock()
	{
		return "skill_neutral_rage_lock";
	}
}
