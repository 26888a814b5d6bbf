/*
 * Carries out a boomerang attack, built on SkillAttackScout, that cripples what it hits. initSkill
 * loads the attack data and then sets the damage to percentDamagesAttack, 100 by default, with a
 * hit that cannot miss. endAttack adds a BuffCrippling to every target the base endAttack accepts;
 * unlike the bleeding variant, allies are not filtered out.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutBoomerangCripling : SkillAttackScout
{
    public int percentDamagesAttack = 100;

	//======================================================================================
	public SkillScoutBoomerangCripling()
	{
        isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
        // The inherited cripple flag is switched off; the crippling is applied by endAttack below.
        canCripple = false;
    }

	//======================================================================================
	public override void initSkill()
	{
		getAttackData();
		// The value is set after getAttackData, so it is the one the base initSkill sees.
		percentDamages = percentDamagesAttack;
		isMissable = false;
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
    public override bool endAttack(HexaBattleUnit target, Fight fight)
	{
		// The buff is added only when the base endAttack returns true.
		if(!base.endAttack(target, fight)) return false;

        BuffCrippling bleed = BuffCrippling.create(target);
        Singleton<BuffManager>.Instance.addBuff(target, bleed);
        return true;
	}

	//======================================================================================
	public override string getDescription()
	{
		// The description text takes no values.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[]{  });
    }

}
