/*
 * Hits every targetable unit along a hex line from the character toward a chosen tile, using one
 * projectile. showRollOver rebuilds tilesAttack from that line on each hover. showUI and hasTarget
 * read it to mark targets and to gate onClick, and getTargetsUnit turns it into the target list.
 * launch fires at the last tile of tilesAttack; on impact it hurts each target and runs one fight
 * per target, with a damage percentage chosen by the target's position in the list. Only the last
 * fight's callback calls endAttack.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SkillCrossBowmanPersing : SkillAttackCrossBowman
{
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int percentDamagesFirst = 100;	
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int percentDamagesSecond = 100;	
	
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public int percentDamagesOther = 100;
	
	/// <summary>
	/// Tiles struck by the shot, rebuilt on each hover. launch, showUI, hasTarget and
	/// getTargetsUnit all read it, so a hover must fill it before a click.
	/// </summary>
	[NonSerializedAttribute]
	[DoNotSerializeAttribute]
	public List<Vector3> tilesAttack = new List<Vector3>();
	
	public SkillCrossBowmanPersing() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}
	
	
	public override bool checkUse()
	{
		if( !base.checkUse() )
		{
			return false;
		}
		
		return true;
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
		
		hideUI();
		end();		
	}
	
	
	public override void getNotification()
	{
		UINotification.add( TextManager.GetText( "skill_info_choose_tile" ) );
	}
	
	// 
	public override bool isAllowedUpdate( Vector3 dest )
	{		
		return true;		
	}
	
	// unfocus unit, focus tile
	public override void showRollOver( Vector3 tile )
	{
		// The line's first tile is the character's own and is skipped. Out-of-map tiles are
		// skipped and the walk goes on, but the first tile outside the attack FOV stops it, so the
		// shot never reaches past that tile.
		List<Vector3> line = HexaTransform.getLine( character.tileCoord, tile );
		
		tilesAttack = new List<Vector3>();
		
		foreach( Vector3 pos in line )
		{
			if( pos == character.tileCoord )
			{
				continue;
			}
			
			if( TileUtils.isOutOfLimit( pos ) )
			{
				continue;
			}
			
			// Team visibility is tested on the hovered tile itself, not on pos. When the team
			// cannot see that tile, the loop stops at the first tile that reaches this check.
			if( !Singleton<UnitsManager>.Instance.isInFOV( character.team, tile ) )
			{
				break;
			}
			
			if( !character.skillAttack.fov.isInFOV( pos ) )
			{
				break;
			}
			
			tilesAttack.Add( pos );
		}
		
		// Hiding before showing clears the markers left by the previous hover.
		hideUI();
		showUI();
	}
	
	// click on tile
	public override bool onClick( Vector3 dest )
	{
		// A click only fires when some targetable hostile unit lies on the line, or any targetable
		// unit when friendlyFire is on. Otherwise the click returns false.
		if( hasTarget() )
		{
			launchSkill( dest );
			return true;
		}
		
		return false;
	}
	
	public override bool showUI()
	{
		if( !base.showUI() )
		{
			return false;
		}
		
		// target monsters		
		int cpt = 0;
		// cpt indexes the shared Library.prefabsAttack pool, with one marker per empty tile, so
		// the pool must hold at least as many markers as the line has empty tiles.
		foreach( Vector3 pos in tilesAttack )
		{
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead( pos );
			if( unit != null )
			{	
				// only AI
				if( !character.team.isAlly( unit.team ) )
				{
					// AI
					if( unit.isTargetable() )
					{
						refreshUItarget( unit,  character.tileCoord, HexaUIUnitSocle.Style.Attackable );
					}
				}				
			}
			else
			{
				// status
				if( Singleton<BattleState>.Instance.currentState ==  BattleState.State.UnitSkillSelected )
				{							
					// Empty tiles get a marker only while the battle is in UnitSkillSelected.
					Singleton<Library>.Instance.prefabsAttack[ cpt ].setType( getTypeBG() );
					Singleton<Library>.Instance.prefabsAttack[ cpt ].teleport( pos );
					Singleton<Library>.Instance.prefabsAttack[ cpt ].show();
					cpt++;				
				}
			}
		}
		
		return true;
	}
	
	public override bool showFOVTargets()
	{	
		// Always returns false; this skill marks its targets in showUI from tilesAttack instead.
		return false;
	}
	
	// UNIT SOCLES UI
	public override bool hideUI()
	{	
		if( !base.hideUI() )
		{
			return false;
		}
		
		return true;
	}
	
	public override bool use()
	{
		if( !base.use () )
		{
			return false;
		}
		
		// Puts the battle into UnitSkillUsing only after base.use accepts the shot.
		Singleton<BattleState>.Instance.changeState( BattleState.State.UnitSkillUsing );
		
		return true;
	}
	
	public override List<HexaBattleUnit> getTargetsUnit( Vector3 startPos, Vector3 pos )
	{
		List<HexaBattleUnit> list = new List<HexaBattleUnit>();
				
		foreach( Vector3 tile in tilesAttack )
		{
			HexaBattleUnit unitTarget = UnitsManager.getCharacterAtTileNotDead( tile );
			
			if( unitTarget != null )
			{
				// Allies are skipped unless friendlyFire is on, and untargetable units are always
				// skipped. The list keeps the order of tilesAttack, which beginFight uses to
				// choose each target's damage percentage.
				if( character.team.isAlly( unitTarget.team ) && !friendlyFire )
				{
					continue;
				}
				
				if( !unitTarget.isTargetable() )
				{
					continue;
				}
				
				list.Add( unitTarget );
			}
		}
		
		return list;		
	}
	
	public override void launch()
	{
		IsoProjectile prjtl = new IsoProjectile();
		prjtl.type = projectile.type;
		prjtl.hitType = IsoHit.Type.None;
		prjtl.initProjectile();
		
		// The arrow flies to the last tile in tilesAttack, so launch requires that list to hold at
		// least one tile.
		HexaSprite targetUIpos = Singleton<BattleLibrary>.Instance.getHexaSprite( tilesAttack[ tilesAttack.Count - 1 ] );
		// fleche
		
		prjtl.launch( 
			character.getLaunchPoint(),
			targetUIpos.GetPositionSprite(),
			targetUIpos.GetPositionSprite(),		            
            () =>
            {
				// on attaque tous les persos
				int cpt = 0;
				
				foreach( HexaBattleUnit unit in targetsUnit )
				{
					// index is a per-iteration copy of cpt, so each fight gets its own slot in the
					// callback.
					int index = cpt;
					
					// Only the last target's fight gets a callback that calls endAttack; the other
					// fights pass null.
					if( cpt == targetsUnit.Count - 1 )
					{
						unit.onHurt( character );
						
						
						fight( index, () =>
						{
							endAttack();	
						} );								
					}
					else
					{
						unit.onHurt( character );
						
						
						fight( index, null );
					}
					
					cpt ++;
				}				
            }
		);	
	}
	
	public override void beginFight( int index, Action callback )
	{				
		// The percentage depends on position: index 0 uses percentDamagesFirst, index 1 uses
		// percentDamagesSecond, and 2 and above use percentDamagesOther. With the defaults, three
		// targets each take 100 percent.
		int percent = 0;
		
		if( index == 0 )
		{
			percent = percentDamagesFirst;
		}
		else if( index == 1 )
		{
			percent = percentDamagesSecond;
		}
		else
		{
			percent = percentDamagesOther;
		}
		
		fights[index].percentDamage	= percent;			
		
		// damageSup is set as the raw damage before calculDamages runs, then endFight is called
		// directly with the same callback.
		fights[index].nbDamageBrut = damageSup;
		
		fights[index].calculDamages();
		
		endFight( index, callback );		
	}
	
	// do we have someone to attak in tiles affected
	
	public override bool hasTarget()
	{
		// Uses the same filters as getTargetsUnit but returns on the first qualifying unit.
		foreach( Vector3 tile in tilesAttack )
		{
			HexaBattleUnit unitTarget = UnitsManager.getCharacterAtTileNotDead( tile );
			if( unitTarget != null )
			{
				if( !unitTarget.isTargetable() )
				{
					continue;
				}
				
				if( !character.team.isAlly( unitTarget.team ) || friendlyFire )
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	public override string getDescription()
	{	
		// With no ammo the description becomes the out-of-ammo message.
		if( getAmmo() == 0 )
		{
			return SkillLibrary.parseText( SkillLibrary.getDisableMsg( SkillLibrary.DISABLE_MSG.OUT_OF_AMMO ) );
		}

		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}
}
