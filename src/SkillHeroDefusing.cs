/*
 * A self-buff skill with no action-point cost. use adds a one-turn Buff to the character with
 * immuneGuardAtk and immuneVigilanceAtk set, shows a restore effect and unselects the skill after
 * 0.3 seconds. autoUse only passes on the base result.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillHeroDefusing : Skill
{
	
	public SkillHeroDefusing() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;		
		nbMaxUseTurn = 1;
		nbPACost = 0;
		
		unfocusUnit = true;
		mustInteractWithBattle = false;		
	}
		
	public override void selected()
	{
		focus();
		showUI();
		start();
		
		base.selected ();
	}
	
	public override void unselected()
	{
		base.unselected();
		
		hideUI();
		end();		
	}
	
	public override bool autoUse()
	{
		if( base.autoUse () )
		{
			return true;
		}
		
		return false;		
	}	
	
	public override bool use()
	{
		if( !base.use () )
		{
			return false;
		}
		
		Buff buff = Buff.create( character );
		buff.duration = 1;
		
		buff.immuneGuardAtk = true;
		
		buff.immuneVigilanceAtk = true;
		
		Singleton<BuffManager>.Instance.addBuff( character, buff );

		
		new HexaFX( HexaFX.Type.Restore, character.transform.position, null );
		
		Singleton<SkillManager>.Instance.unselectSkill( 0.3f );
		
		
		return true;
	}

	public override string getDescription ()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}
}
