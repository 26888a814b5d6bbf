/*
 * Crossbow shot that skips the hit roll. beginFight marks each fight as neither dodgeable nor
 * missable, sets its damage percent to percentDamages (100) and its raw bonus to damageSup,
 * computes damage and jumps straight to endFight. base.beginFight is never called for this skill.
 */
using UnityEngine;

[System.Serializable]
public class SkillCrossBowmanDeadly : SkillAttackCrossBowman
{
	[System.NonSerialized]
	[DoNotSerialize] public int percentDamagesAttack = 100;
	
	public SkillCrossBowmanDeadly()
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

		// Copied into percentDamages before base.initSkill, and beginFight reads that copy.
		percentDamages = percentDamagesAttack;
		isMissable = false;
		isDodgeable = false;
		base.initSkill();
	}
	public override void selected()
	{
		base.selected();
		focus();
		start();
	}
	public override void unselected()
	{
		base.unselected();
		end();
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		return (true);
	}
	public override void startAttack()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_meledar_aimed_shot", character.gameObject);
		base.startAttack();
	}

	public override void beginFight(int index, System.Action callback)
	{
		fights[index].isDodgeable = false;
		fights[index].isMissable = false;
		// Uses the current percentDamages and damageSup values, so changes made after initSkill
		// show up here.
		fights[index].percentDamage = percentDamages;
		fights[index].nbDamageBrut = damageSup;
		fights[index].calculDamages();
		// Ends the fight at once, skipping base.beginFight entirely.
		endFight(index, callback);
	}

	public override string getDescription()
	{
		// The out-of-ammo text replaces the normal description when getAmmo returns 0.
		if (getAmmo() == 0)
		{
			return (SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO)));
		}
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}
