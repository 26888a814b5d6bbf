/*
 * Sleep buff that refreshes fields of view when it is applied or removed, and greys the unit's
 * socle on its own team's turn.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffSleep : Buff {
	
	
	public BuffSleep() {
		
	}
	
	public BuffSleep( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		sleep = true;
		// use is already called once here at construction, with no callback.
		use();
	}


	public override void triggerBeginTurn ( Action callback ) {
		use(callback);
	}
		
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}

		character.skillFOV.updateFov();
		UnitsManager.GetInstance().updateFOV(true);
		
		// On another team's turn, use stops after the field-of-view refresh and returns false.
		if ( TurnManager.GetInstance().currentTurn != character.team ) return false;
		
		character.uiSocle.changeTileTeam( HexaUIUnitSocle.SocleType.Grey );
		
		if ( callback != null ) callback();
		
		return true;
	}
	
	public override void delete() {
		base.delete();
		
		character.resetTileTeam();
		
		character.skillFOV.updateFov();
		UnitsManager.GetInstance().updateFOV(true);
	}
	
	public static BuffSleep create( HexaBattleUnit character ) {
		
		BuffSleep buff = new BuffSleep( character );
		
		return buff;
	}
}
