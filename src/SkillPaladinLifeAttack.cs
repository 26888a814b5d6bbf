/*
 * Paladin attack whose damage equals the caster's current life and cannot crit or miss. beginFight
 * writes that flat damage into each fight before it runs. calculDamage builds a preview fight from
 * the same value, and calculDamageIcon shows the unit's maximum life as the damage.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillPaladinLifeAttack : SkillAttackPaladin
{
	public SkillPaladinLifeAttack()
	{
		isSkill = true;
		nbTurnCouldown = 2;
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
		base.selected();
		base.focus();
		base.start();
	}

	public override void unselected()
	{
		base.unselected();
		base.end();
	}

	public override void startAttack()
	{
		// The sound plays before the base attack begins.
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_theogal_guardian_strike", character.gameObject);

	    base.startAttack();
	}

	public override void beginFight(int index, Action callback)
	{
		fights[index].overrideDamage = true;
		// The caster's life is read when each fight begins; with 7 current life, that fight deals
		// a flat 7.
		fights[index].nbDamageFlat = character.lifeCurrent;
		fights[index].canCritical = false;

		base.beginFight(index, callback);
	}

	public override StringDamage calculDamage(int percent)
    {
        StringDamage stringDamage = new StringDamage();

		// A preview fight with no target, run once against armour and once against life; both
		// minDamage and maxDamage take the life result.
		Fight fight = new Fight(character, null);
        fight.overrideDamage = true;
        fight.nbDamageFlat = character.lifeCurrent;

        fight.overrideTarget = BattleConfig.DamageTarget.Armor;
        stringDamage.armor = fight.calculDamages();

        fight.overrideTarget = BattleConfig.DamageTarget.Life;
        stringDamage.life = fight.calculDamages();

        stringDamage.minDamage = stringDamage.life;
        stringDamage.maxDamage = stringDamage.life;

        return stringDamage;
    }

    public override StringDamage calculDamageIcon(Unit unit)
    {
        StringDamage stringDamageTarget = new StringDamage();
        // Uses the unit's lifeMax rather than the caster's current life; a unit with 12 max life
        // shows 12.
        stringDamageTarget.life = unit.lifeMax;
        
        stringDamageTarget.minDamage = stringDamageTarget.maxDamage = stringDamageTarget.life;
        
        return stringDamageTarget;
    }

    public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}
