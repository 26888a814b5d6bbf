/*
 * Alchemist attack skill that cannot miss or be dodged and sets percentCritical to 50 on its
 * fights. It can be used once per turn with a 2-turn cooldown.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillAlchemistCritical : SkillAttackAlchemist {
	public int percentCritical = 50;
		
	public SkillAlchemistCritical() {
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;//nbmax de use de la skill dans le tour
		
		unfocusUnit = true;
		
		mustInteractWithBattle = true;
	}
	
	
	public override void initSkill() {

		getAttackData();
		
		isMissable = false;
		isDodgeable = false;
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

	public override void startAttack() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_velana_frag_bomb", character.gameObject );
		base.startAttack();
	}
	
	
	/// <summary>
	/// percentCritical is written into each fight before the base begins it; shardFightUpdate does
	/// the same for fights passed through it.
	/// </summary>
	public override void beginFight( int index, Action callback ) {
		fights[ index ].percentCritical = percentCritical;
		base.beginFight( index, callback );
	}
	
	
	public override Fight shardFightUpdate( Fight fight ) {
		fight.percentCritical = percentCritical;
		return fight;
	}

	public override string getDescription() {
		// The description text is filled in with percentCritical, which is 50 by default.
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ), percentCritical );
	}
}
