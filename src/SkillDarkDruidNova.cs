/*
 * A dark druid attack whose damage is twice the life the caster is missing, and which cannot miss,
 * be dodged or crit. beginFight and calculDamage both override the damage with (lifeMax -
 * lifeCurrent) * 2. calculDamageIcon applies the same formula to the unit passed in, using
 * getInGameLifeMax. Example: with lifeMax 10 and lifeCurrent 6, the attack deals 8.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillDarkDruidNova : SkillAttackDarkDruid
{
	
	public SkillDarkDruidNova() : base()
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
		
		losePV = false;
		
		isMissable = false;
		isDodgeable = false;
		
		base.initSkill ();
	}
		
	
	public override void selected()
	{
		base.selected ();
		
		focus();		
		start();		
	}
	
	public override void unselected()
	{
		base.unselected();
		
		end();		
	}

	public override void beginFight( int index, System.Action callback )
	{		
		fights[index].overrideDamage = true;
		fights[index].nbDamageFlat = (character.lifeMax - character.lifeCurrent) * 2;
		fights[index].canCritical = false;
		
		base.beginFight( index, callback );
	}
	
	public override StringDamage calculDamage( int percent )
	{
		StringDamage dmg = new StringDamage();
		
		Fight fight = new Fight( character, null );
		fight.overrideDamage = true;
		fight.nbDamageFlat = (character.lifeMax - character.lifeCurrent) * 2;
		

		fight.overrideTarget = BattleConfig.DamageTarget.Armor;
		// The preview runs the same fight twice, once forced onto armor and once onto life; min
		// and max are both set to the life figure.
		dmg.armor = fight.calculDamages();
		
		fight.overrideTarget = BattleConfig.DamageTarget.Life;
		dmg.life = fight.calculDamages();
		
		dmg.minDamage = dmg.life;
		dmg.maxDamage = dmg.life;
		
		return dmg;
	}
	
	public override string getDescription()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}
	
	// hud for a specific unit
	public override StringDamage calculDamageIcon( Unit unit )	
	{
		StringDamage dmg = new StringDamage();
		dmg.life = 0;
		
		// Uses the given unit's in-game maximum life rather than the character's lifeMax.
		dmg.minDamage = dmg.maxDamage = dmg.life = (unit.getInGameLifeMax() - unit.lifeCurrent) * 2;
		
		return dmg;
	}
}
