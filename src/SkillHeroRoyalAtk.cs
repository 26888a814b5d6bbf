/*
 * A hero attack that cannot miss and has base knock-back turned off. After a fight that dealt
 * damage, endFight pushes the target one tile away from the character and the character one tile
 * away from the target. Both pushes run after the base endFight. A target immune to knock-back
 * stays in place, while the character is still pushed.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillHeroRoyalAtk : SkillAttackHero
{
	
	public SkillHeroRoyalAtk() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;		
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;		

		canKnockBack = false;
	}
	
	
	public override void initSkill()
	{
		getAttackData();
		
		isMissable = false;
		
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

	public override void endFight( int index, Action callback )
	{
		base.endFight( index, callback );
		
		Fight fight = fights[ index ];
		
		if( fight.didDamage )
		{
			// switch with the enemy
			if( Singleton<BuffManager>.Instance.immuneKnockBack( fight.target ) )
			{
				
			}
			else
			{
				// The direction runs from the character's tile toward the target's, so the target
				// moves away from the character.
				KnockBack knockBack = new KnockBack( fight.target, TileUtils.getDirection( character.tileCoord, fight.target.tileCoord ), 1 );
				Singleton<FightManager>.Instance.knockBack( knockBack, null );
			}
			
			
			KnockBack knockBack2 = new KnockBack( character,  TileUtils.getDirection( fight.target.tileCoord, character.tileCoord ), 1 );
			Singleton<FightManager>.Instance.knockBack( knockBack2, null );
		}
	}
	
	public override string getDescription()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}	
}
