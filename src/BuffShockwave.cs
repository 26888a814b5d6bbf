/*
 * At the end of the unit's turn, strikes every adjacent enemy with a fixed-damage fight. use
 * gathers the tiles one step away without diagonals and starts one Fight per living non-allied
 * unit. It then shakes the camera and plays a sound if any fight started.
 */
using System;
using UnityEngine;


[Serializable]
public class BuffShockwave : Buff {
	/// <summary>
	/// Damage for each hit. Nothing in this class assigns it, so it is 0 unless the creator sets
	/// it.
	/// </summary>
	public int dmgShockwave;
	public BuffShockwave() {
		
	}
	
	public BuffShockwave( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		buffName = string.Empty;
		isOnce = true;
	}

	public override void triggerEndTurn ( Action callback ) {
		use( callback );
	}
	
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}
			
		TileArea ta = new TileArea();
		ta.startTile = character.tileCoord;
		ta.algo = TileArea.Algo.NoDiagonals;
		ta.walkable = TileArea.Walkable.BothOnlyCharacter;
		ta.areaRange = 1;
		ta.returnStart = false;
		ta.refresh();
		int i = 0;
		
		foreach( TileAreaNode n in ta.allowedTiles ) {
			HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead( n.position );
			if ( target == null ) continue;
			if ( character.team.isAlly( target.team ) ) continue;
			
			Fight f = new Fight( character, target );
			
			f.isDodgeable = false;
			f.isMissable = false;
			f.canCritical = false;
			
			f.overrideDamage = true;
			f.nbDamageFlat = dmgShockwave;
			f.calculDamages();
			// The type is set after calculDamages, so the computed damage is tagged as Rune.
			f.damage.type = BattleConfig.DamageType.Rune;
			
			// Only the first fight carries the callback; with no targets, the callback is called
			// directly below.
			if ( i == 0 ) FightManager.GetInstance().fight( f, callback );
			else FightManager.GetInstance().fight( f );
			i++;
		}

		if ( i == 0 ) {
			callback();
		} else {
			WorldCamera.GetInstance().shake(0.6f, 0.5f );
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_theogal_cyclone", character.gameObject );
		}
		
		return true;
	}
	
	public static BuffShockwave create( HexaBattleUnit character ) {
		
		BuffShockwave buff = new BuffShockwave( character );
		
		return buff;
	}
}
