/*
 * Opportunity buff with duration -1 that sets opportunityMod on the linked unit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BuffOpportunity : Buff {
	
	
	
	public BuffOpportunity() {
		
	}
	
	public BuffOpportunity( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		buffName = TextManager.GetText( "ui_opportunity" );
		opportunityMod = true;
	}

	/// <summary>
	/// Clears the list of units already targeted by replacing it with a fresh list each end of
	/// turn; base endTurn is not called.
	/// </summary>
	public override bool endTurn() {
		opportunityTargets = new List<HexaBattleUnit>();
		return true;
	}
	
	public static BuffOpportunity create( HexaBattleUnit character ) {
		
		BuffOpportunity buff = new BuffOpportunity( character );
		
		return buff;
	}
}
