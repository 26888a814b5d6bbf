/*
 * Watch-tower buff that pins the unit in place and lets it ignore obstacles. It sets the attack
 * range from range and makes the unit immune to teleport, knockback and opportunity attacks.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffWatchTower : Buff {
	
	
	public BuffWatchTower() {
		
	}
	
	public BuffWatchTower( HexaBattleUnit linkedUnit, int range ) : base( linkedUnit ) {
		immobile = true;
		ignoreObstacle = true;
		rangeAttack = range;
		immuneTeleport = true;
		immuneKnockBack = true; 
		immuneOpportunity = true;
		duration = -1;
	}
	
	/// <summary>
	/// Applying or deleting the buff first recomputes the unit's own field of view, then the shared
	/// one through UnitsManager.
	/// </summary>
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}

		character.skillFOV.updateFov();
		UnitsManager.GetInstance().updateFOV( true );
		
		if ( callback != null ) callback();
		
		return true;
	}
	
	public override void delete() {
		base.delete();
		character.skillFOV.updateFov();
		UnitsManager.GetInstance().updateFOV( true );
	}
	
	
	public static BuffWatchTower create( HexaBattleUnit character, int range ) {
		
		BuffWatchTower buff = new BuffWatchTower( character, range );
		
		return buff;
	}
}
