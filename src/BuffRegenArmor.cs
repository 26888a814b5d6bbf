/*
 * At the start of each turn, restores regenArmor armor, which is 1, to the linked unit, capped at
 * armorMax.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffRegenArmor : Buff {
	
	
	
	public BuffRegenArmor() {
		
	}
	
	public BuffRegenArmor( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		regenArmor = 1; 		
	}

	/// <summary>
	/// When use declines, for example at full armor, the callback is called here so the turn still
	/// moves on.
	/// </summary>
	public override void triggerBeginTurn ( Action callback ) {
		if ( !use(callback) ) callback();
	}
	
	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}
			
		if ( character.armorCurrent == character.armorMax ) {
			return false;
		}
		
		// Example: armor 4 of 5 becomes 5; at 5 of 5, use already returned false above.
		character.armorCurrent += regenArmor;
		if ( character.armorCurrent > character.armorMax ) character.armorCurrent = character.armorMax;
			
		character.uiUnit.refresh();

		if ( UnitsManager.GetInstance().isInFOVPlayer( character.tileCoord ) ) {
			new HexaFX( HexaFX.Type.Restore, character.transform.position, null );
			callback();
		} else {
			callback();
		}
		
		return true;
			
	}
	
	public static BuffRegenArmor create( HexaBattleUnit character ) {
		
		BuffRegenArmor buff = new BuffRegenArmor( character );
		
		return buff;
	}
}
