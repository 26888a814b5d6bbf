/*
 * Potion buff with duration -1 and strength set to 0; the static create factory just wraps the
 * linked-unit constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffPotionStrength : Buff {
	
	
	
	public BuffPotionStrength() {
		
	}
	
	public BuffPotionStrength( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		strength = 0; 		
	}
	
	public static BuffPotionStrength create( HexaBattleUnit character ) {
		
		BuffPotionStrength buff = new BuffPotionStrength( character );
		
		return buff;
	}
}
