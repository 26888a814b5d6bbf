/*
 * Poison buff that deals damageByTurn life damage, 2 by default, at the start of each turn until
 * it is removed.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffPoison : Buff {
	
	
	public int damageByTurn;
	
	public BuffPoison() {
		
	}
	
	public BuffPoison( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		buffName = TextManager.GetText( "ui_poison" );
		damageByTurn = 2;
		bleeding = true;
		isOnce = true;
		triggerOnEnemyTurn = true;
	}

	/// <summary>
	/// The turn-start trigger just applies the damage, passing the callback on.
	/// </summary>
	public override void triggerBeginTurn( System.Action callback) {
		use(callback);
	}
	
	public override bool use( System.Action callback) {
		if ( !base.use(callback) ) return false;
		
		// The callback goes through takeDamages, so the turn continues only after the poison hit
		// resolves.
		Damage d = new Damage();
		d.type = BattleConfig.DamageType.Poison;
		d.target = BattleConfig.DamageTarget.Life;
		d.nb = damageByTurn;
		
		character.takeDamages( d, callback );
		
		return true;
	}
	
	public static BuffPoison create( HexaBattleUnit character ) {
		
		BuffPoison buff = new BuffPoison( character );
		
		return buff;
	}
}
