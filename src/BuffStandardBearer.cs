/*
 * Standard-bearer buff with duration -1 that keeps the linked unit immobile; create just wraps the
 * constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffStandardBearer : Buff {
	
	
	
	public BuffStandardBearer() {
		
	}
	
	public BuffStandardBearer( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		immobile = true;	
	}
	
	public static BuffStandardBearer create( HexaBattleUnit character ) {
		
		BuffStandardBearer buff = new BuffStandardBearer( character );
		
		return buff;
	}
}
