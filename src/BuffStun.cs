/*
 * Stun buff with duration 2 that sets stun and greys the unit's socle each time it is applied.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffStun : Buff {
	
	
	
	public BuffStun() {
		
	}
	
	public BuffStun( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = 2;
		buffName = TextManager.GetText( "ui_stun" );
		stun = true;
		isOnce = true;
	}

	/// <summary>
	/// The base end-of-turn step runs here at turn start, because endTurn is overridden to do
	/// nothing. The stun is reapplied only while duration stays above 0; otherwise the callback
	/// runs directly.
	/// </summary>
	public override void triggerBeginTurn ( Action callback ) {
		base.endTurn();
		
		if ( duration > 0 ) {
			use(callback);
		} else {
			callback();
		}
	}
	
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}

		character.uiSocle.changeTileTeam( HexaUIUnitSocle.SocleType.Grey );
		
		if ( callback != null ) callback();
		
		return true;
			
	}
	
	public override bool endTurn() {
		return true;
	}
	
	public static BuffStun create( HexaBattleUnit character ) {
		
		BuffStun buff = new BuffStun( character );
		
		return buff;
	}
}
