/*
 * Carries out a scout attack whose hits use a fixed critical chance. The chance is written onto
 * the first fight in beginFight before the base begins it, and onto each bounce fight in
 * bounceFightUpdate. The attack cannot miss, plays its own sound at start, and shows
 * percentCritical in its description.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutCritical : SkillAttackScout
{
	/// <summary>
	/// Critical chance applied to every fight of this attack, 50 by default.
	/// </summary>
	public int percentCritical = 50;

	//======================================================================================
	public SkillScoutCritical()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	//======================================================================================
	public override void initSkill()
	{
		getAttackData();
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
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_zoe_maiming_boomerang", character.gameObject);
        base.startAttack();
    }

    //======================================================================================
    public override void beginFight(int index, Action callback)
	{
		// Overwrites the critical chance of the indexed fight before the base starts that fight,
		// so the base sees the new value.
		fights[index].percentCritical = percentCritical;
		base.beginFight(index, callback);
	}

	//======================================================================================
	public override Fight bounceFightUpdate(Fight fight)
	{
		// Sets the critical chance on the same fight object and returns it; the base
		// bounceFightUpdate is not called.
		fight.percentCritical = percentCritical;
		return fight;
	}

	//======================================================================================
	public override string getDescription()
	{
        // percentCritical fills the description's placeholder.
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { percentCritical });
    }

}
