/*
 * Buff with duration -1 that acts at each end of turn. It uses the unit's vigilance skill when the
 * unit has no vigilance buff, has that skill, and its setup enables vigilanceMod, before running
 * the base end-of-turn step.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffVigilanceAuto : Buff {
	
	
	public BuffVigilanceAuto() {
		
	}
	
	public BuffVigilanceAuto( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		guardAuto = true;
	}
	
	public override bool endTurn() {
		if ( !BuffManager.GetInstance().isVigilance( character ) && character.skillVigilance != null ) {
			if ( character.units.setup.vigilanceMod ) character.skillVigilance.use();
		}
		return base.endTurn();
	}
	
	public static BuffVigilanceAuto create( HexaBattleUnit character ) {
		
		BuffVigilanceAuto buff = new BuffVigilanceAuto( character );
		
		return buff;
	}
}
