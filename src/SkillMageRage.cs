/*
 * Mage attack with no action-point cost that keeps the base hit rules, since isMissable is left
 * unchanged, and shows the shared rage lock icon.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillMageRage : SkillAttackMage
{
	public SkillMageRage()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;

		// Sets the action-point cost to zero, overriding whatever the constructor of
		// SkillAttackMage set.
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
		// This icon key is the same one SkillPaladinRage returns.
		return "skill_neutral_rage_lock";
	}
}
