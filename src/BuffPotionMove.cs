/*
 * Potion buff with duration -1 and rangeMove set to 0; the static create factory just wraps the
 * linked-unit constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffPotionMove : Buff {
	
	
	
	public BuffPotionMove() {
		
	}
	
	public BuffPotionMove( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		rangeMove = 0;
	}

	public static BuffPotionMove create( HexaBattleUnit character ) {
		
		BuffPotionMove buff = new BuffPotionMove( character );
		
		return buff;
	}
}
