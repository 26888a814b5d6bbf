/*
 * A hero skill that deals no damage. startAttack adds a one-turn Buff to the first target with
 * cantAttackUnit set to the character, shows a restore effect on that target and unselects the
 * skill after 0.3 seconds, without calling the base attack. calculDamage returns zero armor and
 * zero life, so previews show no damage.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillHeroSpiel : SkillAttackHero
{
	
	public SkillHeroSpiel() : base()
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
	
	public override void startAttack()
	{
		HexaBattleUnit target = targetsUnit[ 0 ];
		
		new HexaFX( HexaFX.Type.Restore, target.transform.position, null );

		// now add a buff
		Buff buff = Buff.create( target );
		buff.duration = 1;
		buff.cantAttackUnit = character;
		Singleton<BuffManager>.Instance.addBuff( target, buff );
		
		Singleton<SkillManager>.Instance.unselectSkill( 0.3f );
	}
	
	public override StringDamage calculDamage( int percent )
	{
		StringDamage dmg = new StringDamage();	
		
		dmg.armor = 0;
		dmg.life = 0;
		
		return dmg;
	}
	
	public override string getDescription()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}	
}
