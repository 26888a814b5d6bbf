/*
 * Alchemist attack skill that cannot miss, deals percentDamagesAttack percent damage and confuses
 * its target. It can be used once per turn with a 2-turn cooldown.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillAlchemistConfuse : SkillAttackAlchemist {
	
	
	public int percentDamagesAttack = 100;
	
	
	public SkillAlchemistConfuse() {
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;//nbmax de use de la skill dans le tour
		
		unfocusUnit = true;
		
		mustInteractWithBattle = true;
		
		canConfuse = false;
	}
	
	
	/// <summary>
	/// getAttackData runs first; the miss and damage settings are then applied before
	/// base.initSkill.
	/// </summary>
	public override void initSkill() {
		getAttackData();
		isMissable = false;
		percentDamages = percentDamagesAttack;
		base.initSkill();
	}
	
	public override void selected() {
		base.selected();
		
		base.focus();
		base.start();
	}
	
	public override void unselected() {
		base.unselected();
		base.end();
	}
	
	
	
	/// <summary>
	/// The confuse buff is added to the target only when the base attack end succeeds.
	/// </summary>
	public override bool endAttack( HexaBattleUnit target, Fight fight ) {
		if ( !base.endAttack( target, fight ) ) return false;
		
		BuffConfuse buff = BuffConfuse.create( target );
		BuffManager.GetInstance().addBuff( target , buff );
		
		return true;
	}
	
	
	public override string getDescription() {
		// With no ammo left, the description switches to the out-of-ammo message.
		if ( getAmmo() == 0 ) {
			return SkillLibrary.parseText( SkillLibrary.getDisableMsg( SkillLibrary.DISABLE_MSG.OUT_OF_AMMO) );//overriding this just because of the out of ammo description
		}
			
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}
	
	
}
