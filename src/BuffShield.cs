/*
 * One-turn shield buff that sets stun on the unit and greys its tile socle when used.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffShield : Buff {
	
	
	public BuffShield() {
		
	}
	
	public BuffShield( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = 1;
		reduicePercentDamage = 0;
		stun = true;
	}
	
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}
			
		character.uiSocle.changeTileTeam( HexaUIUnitSocle.SocleType.Grey );
		
		if ( callback != null ) callback();
		
		return true;
			
	}
	
	/// <summary>
	/// Does nothing at end of turn. The base end-of-turn step runs from beginTurn instead, right
	/// after the base turn-start logic.
	/// </summary>
	public override bool endTurn() {
		return true;
	}



	public override void beginTurn(Action callback) {
		base.beginTurn(callback);
		base.endTurn();
	}
	
	public static BuffShield create( HexaBattleUnit character ) {
		
		BuffShield buff = new BuffShield( character );
		
		return buff;
	}
}
