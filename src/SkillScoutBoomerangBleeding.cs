/*
 * Carries out a boomerang attack, built on SkillAttackScout, that makes its non-allied targets
 * bleed. initSkill loads the attack data and then sets half damage and a hit that cannot miss.
 * startAttack plays the throw sound before the base attack. endAttack adds a BuffBleeding to each
 * target once the base endAttack succeeds and the target is not an ally.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutBoomerangBleeding : SkillAttackScout
{
    public int percentDamagesAttack = 100;

	//======================================================================================
	public SkillScoutBoomerangBleeding()
	{
        isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
        // The inherited bleeding flag is switched off; the bleed is applied by endAttack below
        // instead.
        canBleeding = false;
    }

	//======================================================================================
	public override void initSkill()
	{
		// The damage and miss settings come after getAttackData, so these are the values in place
		// when the base initSkill runs.
		getAttackData();
		percentDamages = 50;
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
    public override void startAttack()
    {
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_zoe_sharp_boomerang", character.gameObject);
        base.startAttack();
    }

    //======================================================================================
    public override bool endAttack(HexaBattleUnit target, Fight fight)
	{
		// Returns false without a buff if the base endAttack fails, and also for an allied target
		// even when the base succeeded.
		if(!base.endAttack(target, fight)) return false;
        if(target.team.isAlly(character.team)) return false;

        BuffBleeding bleed = BuffBleeding.create(target);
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
