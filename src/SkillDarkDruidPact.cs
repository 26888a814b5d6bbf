/*
 * A self-targeted skill that needs no battle interaction. use plays a restore effect and a sound,
 * then endAnimation adds a BuffPact from the character to itself with duration -1. endAnimation
 * then refreshes the character's UI and unselects the skill after 0.3 seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillDarkDruidPact : Skill
{
	
	public SkillDarkDruidPact() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;		
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = false;		
	}
	
	
	public override void initSkill()
	{
		base.initSkill ();
	}
	
	public override bool use ()
	{
		if( !base.use () )
		{
			return false;
		}
		
		new HexaFX( HexaFX.Type.Restore, character.transform.position, null );
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_erus_wind_armor", character.gameObject );
		
		endAnimation();
		
		return true;
	}
	
	public void endAnimation()
	{		
		// now add a buff
		BuffPact buffPact = BuffPact.create( character, character );
		buffPact.duration = -1;
		Singleton<BuffManager>.Instance.addBuff( character, buffPact );
		
		// refreah ui
		character.uiUnit.refresh();
		
		Singleton<SkillManager>.Instance.unselectSkill( 0.3f );
	}
	
	public override string getDescription ()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}	
}
