/*
 * Lets the character give up some of its own armor or life to heal a wounded ally. initSkill
 * builds a purple tile marker. isAllowedUpdate limits hovering to living, damaged allies other
 * than the character, and showRollOver moves the blinking marker onto the hovered tile. Clicking
 * the marked tile stores target, switches the battle to UnitSkillUsing and calls use. use applies
 * the self-damage and the heal, plays effects, refreshes both UIs and unselects the skill after
 * 0.3 seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillDarkDruidDrain : Skill
{
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public HexaBG rollOver;	

	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public HexaBattleUnit target;	
	
	public SkillDarkDruidDrain() : base()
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
		
		rollOver.hide();
		
		hideUI();
		
		end();	
	}
	
	
	public override void getNotification ()
	{
		UINotification.add( TextManager.GetText ("skill_info_choose_ally") );
	}
	
	public override bool isAllowedUpdate( Vector3 dest )
	{
		HexaBattleUnit unitTarget = UnitsManager.getCharacterAtTileNotDead( dest );
		
		if( unitTarget != null && character.team.isAlly( unitTarget.team ) && unitTarget != character )
		{
			if( unitTarget == character )
			{
				return false;
			}
			
			// Allies at full life are rejected, so the heal is only offered when it can restore
			// something.
			if( unitTarget.lifeCurrent == unitTarget.lifeMax )
			{
				return false;
			}
			
			
			return true;
		}
		
		return false;
	}
	
	public override void showRollOver( Vector3 tile )
	{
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
		
		// switch between
		if( rollOver.tileCoord == dest )
		{		
			// Only a click on the tile under the marker stores the target and uses the skill. Any
			// other click that passes base.onClick still returns true without using it.
			target = UnitsManager.getCharacterAtTileNotDead( dest );
			
			Singleton<BattleState>.Instance.changeState( BattleState.State.UnitSkillUsing );
			use ();
		}
		
		return true;
	}
	
	public override bool use()
	{
		if( !base.use () )
		{
			return false;
		}
		
		// damage myself
		Damage dmg = new Damage();
		dmg.target = BattleConfig.DamageTarget.Life;
		// The self-cost is 2 life, or 1 armor when current armor plus virtual buff armor is above
		// zero. Example: armorCurrent 0 with 1 virtual armor sends 1 point to armor.
		dmg.nb = 2;
		
		int armor = character.armorCurrent + Singleton<BuffManager>.Instance.getBuffArmorVirtual ( character );
		if( armor > 0 )
		{
			dmg.target = BattleConfig.DamageTarget.Armor;
			dmg.nb = 1;
		}
		
		dmg.type = BattleConfig.DamageType.Normal;
		
		
		character.takeDamages( dmg, false, null );
		
		// Heals the target by 3, so target must already have been set by onClick before use runs.
		target.heal( 3, null );
		new HexaFX( HexaFX.Type.Restore, target.transform.position, null );
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_ui_potion_taken", character.gameObject );
		
		endAnimation();
		
		
		rollOver.hide();
		
		return true;
	}
	
	public void endAnimation()
	{
		// refreah ui
		character.uiUnit.refresh();
		target.uiUnit.refresh();
		
		// Unselecting after 0.3 seconds ends the skill once both unit UIs are refreshed.
		Singleton<SkillManager>.Instance.unselectSkill( 0.3f );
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
			// Skips the character and, below, allies at full life, the same rules isAllowedUpdate
			// applies, so the highlighted allies match the valid hovers.
			if( unit == character )
			{
				continue;
			}
			
			// check lifecurrent only
			if( unit.lifeCurrent == unit.lifeMax )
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
		
		// Resets the socle of every living team member, the character included.
		foreach( HexaBattleUnit unit in UnitsManager.getCharactersNotDead( character.team ) )
		{
			unit.uiSocle.display( HexaUIUnitSocle.Style.None );
		}
		
		return true;
	}
	
	public override string getDescription ()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}	
}
