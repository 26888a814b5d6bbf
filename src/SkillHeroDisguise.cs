/*
 * Swaps tile positions between the character and a visible living ally. isAllowedUpdate accepts
 * only tiles in the team's FOV holding an ally that is not the character and is not immune to
 * teleport. showRollOver records the hovered unit in targetTeleport and moves a blinking marker
 * there. onClick switches the battle to UnitSkillUsing and calls use, which teleports both units,
 * ends their move steps, plays effects, refreshes FOV and unselects the skill. targetTeleport is
 * cleared in initSkill and in unselected.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillHeroDisguise : Skill
{	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public HexaBattleUnit targetTeleport;
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	protected HexaBG rollOver;
	
	
	
	public SkillHeroDisguise() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;		
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;		
	}
	
	
	public override void initSkill()
	{
		rollOverTouchColor = new Color( 0.9f, 0.2f, 0.66f, 1f );
		
		base.initSkill ();
		
		// rollover
		GameObject prfb = (GameObject) (GameObject.Instantiate( Singleton<Library>.Instance.prefabTileBG ));
		
		rollOver = prfb.GetComponent<HexaBG>();
		prfb.transform.parent = ((UILayer) Singleton<UILayer>.Instance).transform;
		
		rollOver.initSprite();
		
		rollOver.setType( HexaBG.Type.SelectPurple );
		rollOver.overrideZPos = BattleConfig.zSocle;
		
		targetTeleport = null;
	}
	
	public override void selected()
	{
		UINotification.add( TextManager.GetText ("skill_hero_disguise_select_unit") );
		
		focus();
		start();
		
		base.selected ();
		
		showUI();
	}
	
	public override void unselected()
	{
		UINotification.Instance.clean();
		
		base.unselected();
		
		targetTeleport = null;
		hideUI();
		
		end();	
	}

	
	public override void getNotification ()
	{
		UINotification.add( TextManager.GetText ("skill_info_choose_ally") );
	}
	
	public override bool isAllowedUpdate( Vector3 dest )
	{
		// only if in FOV
		if( !Singleton<UnitsManager>.Instance.isInFOV( character.team, dest ) )
		{
			return false;
		}
		
		HexaBattleUnit unitTarget = UnitsManager.getCharacterAtTileNotDead( dest );
		if( unitTarget == null )
		{
			return false;
		}
		
		if( unitTarget == character )
		{
			return false;
		}
		
		// immun teleport
		if( Singleton<BuffManager>.Instance.immuneTeleport( unitTarget ) )
		{
			return false;
		}
		
		if( character.team.isAlly( unitTarget.team ) )
		{
			
			return true;
		}
		
		return false;		
	}
	
	public override void showRollOver( Vector3 tile )
	{
		HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead( tile );
		
		// Overwritten on every hover, with null on an empty tile, so it always follows the last
		// hovered tile.
		targetTeleport = target;
		
		rollOver.show();
		rollOver.startBlink();
		rollOver.teleport( tile );			
		
		
		
		
		
		base.showRollOver( tile );
	}
	
	public override void hideRollOver()
	{
		rollOver.stopBlink();
		rollOver.hide();
		
		base.hideRollOver();
	}
	
	public override bool onClick( Vector3 dest )
	{
		if( !base.onClick( dest ) )
		{
			return false;
		}
		
		Singleton<BattleState>.Instance.changeState( BattleState.State.UnitSkillUsing );
		use ();
		
		return true;
	}
	
	public override bool use()
	{
		if( !base.use () )
		{
			return false;
		}
		
		// Reads the character's tile and copies the ally's tile before either teleport, since both
		// coordinates change during the swap. Example: with the character at (0,0,0) and the ally
		// at (1,0,-1), the ally ends on (0,0,0) and the character on (1,0,-1).
		Vector3 posEnd = character.tileCoord;
		
		// switch between
		Vector3 tmp = new Vector3( targetTeleport.tileCoord.x, targetTeleport.tileCoord.y, targetTeleport.tileCoord.z );
		targetTeleport.teleport( posEnd, false );

		character.teleport( tmp, false );
		
		// BuffManager is told that each unit finished a move step only after both are on their new
		// tiles.
		Singleton<BuffManager>.Instance.endMoveStep( targetTeleport );
		Singleton<BuffManager>.Instance.endMoveStep( character );
		

		
		new HexaFX( HexaFX.Type.SmokePuff, targetTeleport.transform.position, null );
		new HexaFX( HexaFX.Type.SmokePuff, character.transform.position, null );
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_half_watchtower_mount", character.gameObject );

		// update FOV
		targetTeleport.team.updateFOV( true, true );
		// Both units' teams refresh their FOV so visibility follows the new positions.
		character.team.updateFOV( true, true );
		
		if( targetTeleport != null )
		{
			targetTeleport.uiSocle.reset();
		}
		
		Singleton<SkillManager>.Instance.unselectSkill( 0.3f );
		
		
		return true;
	}
	
	
	public override bool showUI()
	{
		if( !base.showUI() )
		{
			return false;
		}
		
		// show unit as targetable if someone on this FOV
		foreach( HexaBattleUnit unit in UnitsManager.getCharactersNotDead( character.team ) )
		{
			if( unit == character )
			{
				continue;
			}

			
			unit.uiSocle.display( HexaUIUnitSocle.Style.Utility );
		}
		
		return true;
	}
	
	public override bool hideUI()
	{
		if( !base.hideUI() )
		{
			return false;
		}
		
		foreach( HexaBattleUnit unit in UnitsManager.getCharactersNotDead( character.team ) )
		{
			// Skips the character, matching showUI, so only the allies' socles are reset.
			if( unit == character )
			{
				continue;
			}
			
			unit.uiSocle.display( HexaUIUnitSocle.Style.None );
		}
		
		return true;
	}
	
	public override string getDescription ()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}	
}
