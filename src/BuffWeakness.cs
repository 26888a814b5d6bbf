/*
 * One-turn weakness buff with isOnce set that lowers damage through percentDamagesSup of -50.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffWeakness : Buff {
	public BuffWeakness() {
		
	}
	
	public BuffWeakness( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = 1;
		percentDamagesSup = -50;
		buffName = TextManager.GetText( "ui_weakness" );
		isOnce = true;
	}
	
	public static BuffWeakness create( HexaBattleUnit character ) {
		
		BuffWeakness buff = new BuffWeakness( character );
		
		return buff;
	}
}
