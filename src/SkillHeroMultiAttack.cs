/*
 * A hero melee skill that strikes the same tile up to nbArrows times in one activation, each hit
 * at percentLess percent, paying skillPACost only on the first hit. use counts hits in nbShots.
 * startAttack picks a sound by hit number and, after the first hit, switches to an attack type
 * without opportunity attacks; once any hit drew a counter-attack, later hits also use a type
 * without riposte. endAttack caches the target tile and records counter-attacks. afterAttack
 * relaunches at that tile or closes the chain and starts the cooldown, and beginTurn resets the
 * chain.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillHeroMultiAttack : SkillAttackHero
{
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int nbShots;
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public Vector3 targetPos;
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public bool usingSkill;

	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public bool hasBeenCounterAttack;
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int percentLess = 50;	

	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int nbArrows = 3;

	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int skillPACost = 1;
	
	
	public SkillHeroMultiAttack() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;		
		nbMaxUseTurn = 1;
		nbPACost = 0;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;		

		percentDamages = percentLess;

		canKnockBack = false;
	}
	
	
	public override void initSkill()
	{
		getAttackData();
		
		percentDamages = percentLess;
		// Raised to nbArrows so one turn can hold every hit; afterAttack clamps it back to 1 when
		// the chain ends.
		nbMaxUseTurn = nbArrows;
		
		base.initSkill ();
	}
	
	public override int getNbPACost() 
	{
		return skillPACost;
	}
	
	public override bool needPA()
	{
		if( nbShots > 0 )
		{
			return false;
		}
		
		return base.needPA ();		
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
	
	public override void beginTurn()
	{
		base.beginTurn ();
		
		nbShots = 0;
		nbMaxUseTurn = nbArrows;
		usingSkill = false;

		
		canCancelSkill = true;		
	}
	
	// use
	public override bool use()
	{
		if( !base.use () )
		{
			return false;
		}
		

		
		// sur le premier use, on ajoute un pa
		if( nbShots == 0 )
		{
			// The first hit clears the counter-attack flag left by any earlier chain before the
			// cost is paid.
			hasBeenCounterAttack = false;
			
			if( !Singleton<BuffManager>.Instance.skillNoPa( character ) ) 
			{
				character.battlePACurrent -= skillPACost;
			}
		}
		
		nbShots ++;
		
		canCancelSkill = false;		
		
		return true;
	}
	
	public override void startAttack()
	{
		// nbShots is the number of the current hit; the first hit plays the first sound, and the
		// third hit and beyond share the third.
		if( nbShots == 1 )
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_half_multishot_01", character.gameObject );
		}
		else if( nbShots == 2 )
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_half_multishot_02", character.gameObject );
		}
		else
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_half_multishot_03", character.gameObject );
		}
		
		base.startAttack ();
	}
	
	// first attack is standard
	// then, we hack attacktype
	public override void startAttack( BattleConfig.AttackType atkType )
	{
		// first one by standard
		bool standard = false;
		if( nbShots == 1 )
		{
			standard = true;
		}
		
		// Example: hits 2 and 3 use MeleeNoOpportunity, or MeleeNoOpportunityNoRiposte if an
		// earlier hit drew a counter-attack; hit 1 keeps the requested atkType.
		if( !standard && !hasBeenCounterAttack )
		{
			base.startAttack( BattleConfig.AttackType.MeleeNoOpportunity );
		}
		else if( !standard && hasBeenCounterAttack )
		{
			base.startAttack( BattleConfig.AttackType.MeleeNoOpportunityNoRiposte );
		}
		else
		{
			base.startAttack( atkType );
		}
	}
	
	public override bool checkUse()
	{
		if( !base.checkUse() )
		{
			return false;
		}
		
		if( nbShots >= nbArrows )
		{
			return false;
		}
		
		if( usingSkill )
		{
			return false;
		}
		
		return true;
	}
	
	public override void endAttack()
	{
		// store target
		targetPos = targetsUnit[ 0 ].tileCoord;
		
		base.endAttack ();
		
		// remember that a counter attack happened
		if( counterAttack && !hasBeenCounterAttack )
		{
			// Checked after the base call; once set, the flag stays true until the next chain's
			// first hit clears it.
			hasBeenCounterAttack = true;
		}
	}
	
	public override void afterAttack()
	{
		// target position was cached in endAttack
		
		// for now, I target neutrals, so I need to check for it
		HexaBattleUnit unitAtTargetPos = UnitsManager.getCharacterAtTileNotDead(targetPos);
		// No living unit on the cached tile ends the chain early, with the same cooldown as a full
		// chain.
		if( unitAtTargetPos == null )
		{
			usingSkill = true;
			nbMaxUseTurn = 1;
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
			
			base.afterAttack ();
			return;
		}
		
		// si on a fini, on ne lance pas
		if( nbShots >= nbArrows || !hasTarget() )
		{
			usingSkill = true;
			nbMaxUseTurn = 1;
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
			
			base.afterAttack ();
		}
		else
		{	
			// Strikes again at the cached tile; checkUse keeps the total at or below nbArrows.
			launchSkill( targetPos );
		}
	}
	
	public override string getDescription()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ), nbArrows );
	}		
}
