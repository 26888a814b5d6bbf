/*
 * One-attack potion: the unit's next attack cannot miss and has critical set to 100. The buff then
 * removes itself from the character when that attack ends.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffPotionAgility : Buff {
	
	
	
	public BuffPotionAgility() {
		
	}
	
	public BuffPotionAgility( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		attackNoMiss = true;
		critical = 100;
	}
	
	public override bool endAttack() {
		BuffManager.GetInstance().deleteBuff( character, this );
		return true;
	}
	
	public static BuffPotionAgility create( HexaBattleUnit character ) {
		
		BuffPotionAgility buff = new BuffPotionAgility( character );
		
		return buff;
	}
}
