/*
 * Fires a crossbow skill up to nbArrows times in one turn at the same tile, with damage set to
 * nbDamageLess percent. The action-point cost is paid once, on the first shot. use counts each
 * shot in nbShots, and endAttack caches the first target's tile. afterAttack then either
 * relaunches at that tile or closes the chain: it sets usingSkill, clamps nbMaxUseTurn to one and
 * starts the cooldown. beginTurn resets the counter and flags so a new chain can start.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillCrossBowmanMultiShot : SkillAttackCrossBowman
{
	
	[NonSerializedAttribute]
	public int nbShots;
	
	[NonSerializedAttribute]
	public Vector3 targetPos;
	
	[NonSerializedAttribute]
	public bool usingSkill;

	[NonSerializedAttribute]
	public int nbArrows = 3;

	[NonSerializedAttribute]
	public int nbDamageLess = 50;

	[NonSerializedAttribute]
	public int skillPACost = 1;

	
	public SkillCrossBowmanMultiShot() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbPACost = 0;
		unfocusUnit = true;
		mustInteractWithBattle = true;		

		percentDamages = nbDamageLess;
		canKnockBack = false;
	}
	
	
	public override void initSkill()
	{
		getAttackData();

		percentDamages = nbDamageLess;
		nbMaxUseTurn = nbArrows;
		
		base.initSkill ();
	}

	public override int getNbPACost() {
		return skillPACost;
	}
	
	public override bool needPA()
	{
		// After the first shot of a chain, further shots need no action points; the single charge
		// is taken in use.
		if( nbShots > 0 )
		{
			return false;
		}
		
		return base.needPA ();		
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
		if( nbShots == 0 && !Singleton<BuffManager>.Instance.skillNoPa( character ) )
		{
			// The cost is taken only while nbShots is still 0, and is skipped when
			// BuffManager.skillNoPa reports true for the character.
			character.battlePACurrent -= skillPACost;
		}
		
		nbShots ++;
		
		// Once a shot has gone off, the chain cannot be cancelled until beginTurn sets the flag
		// back.
		canCancelSkill = false;		
		
		return true;
	}
	
	public override bool checkUse()
	{
		if( !base.checkUse() )
		{
			return false;
		}
		
		// With nbArrows at 3, use is refused once nbShots reaches 3.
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
	
	
	// UNIT SKILL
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
	
	public override void endAttack()
	{
		// Caches the first target's tile before the base call so afterAttack can aim the next shot
		// at the same spot.
		targetPos = targetsUnit[0].tileCoord;
		
		base.endAttack ();
	}
	
	public override void afterAttack()
	{
		// for now, I target neutrals, so I need to check for it
		HexaBattleUnit unitAtTargetPos = UnitsManager.getCharacterAtTileNotDead(targetPos);
		// If no living unit now stands on the cached tile, for example because the target died,
		// the chain ends early and the cooldown starts as after a full volley.
		if( unitAtTargetPos == null )
		{
			usingSkill = true;
			nbMaxUseTurn = 1;
			// Example: with nbTurnCouldown 2 and getCooldown() returning 0, the current cooldown
			// becomes 2.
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
			// Fires the next shot at the cached tile; checkUse keeps the total at or below
			// nbArrows.
			launchSkill( targetPos );
		}
	}
	
	public override string getDescription()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ), nbArrows );
	}	
}
