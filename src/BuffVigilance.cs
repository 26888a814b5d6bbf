/*
 * One-turn vigilance buff that sets vigilanceMod while active and clears it after the base delete.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffVigilance : Buff {
	
	
	public BuffVigilance() {
		
	}
	
	public BuffVigilance( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = 1;
		vigilanceMod = true;
	}
	
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}
			
		if ( callback != null ) callback();
		
		return true;
			
	}
	
	public override bool endTurn() {
		
		return true;
	}

	/// <summary>
	/// The base end-of-turn step runs at turn start, after the base trigger, because endTurn is
	/// overridden to return true without calling it.
	/// </summary>
	public override void triggerBeginTurn ( Action callback ) {
		base.triggerBeginTurn(callback);
		base.endTurn();
		
	}
	
	public override void delete() {
		base.delete();
		vigilanceMod = false;
	}
	
	public static BuffVigilance create( HexaBattleUnit character ) {
		
		BuffVigilance buff = new BuffVigilance( character );
		
		return buff;
	}
}
