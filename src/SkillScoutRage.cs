/*
 * Carries out a scout attack that costs no points, has a two-turn cooldown and can be used once
 * per turn. It loads its attack data before the base initialisation, and its targeting and hits
 * come from SkillAttackScout.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutRage : SkillAttackScout
{
	//======================================================================================
	public SkillScoutRage()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
        // Point cost set to zero so the attack needs no points.
        nbPACost = 0;
    }

	//======================================================================================
	public override void initSkill()
	{
		getAttackData();
		base.initSkill();
	}

	//======================================================================================
	public override void selected()
	{
        base.selected();
        base.focus();
        base.start();
	}

	//======================================================================================
	public override void unselected()
	{
		base.unselected();
        base.end();
	}

	//======================================================================================
	public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {  });
	}
	//======================================================================================
	public override string getIconLock()
	{
        // Uses a shared locked icon name rather than one derived from this skill.
        return "skill_neutral_rage_lock";
	}

}
