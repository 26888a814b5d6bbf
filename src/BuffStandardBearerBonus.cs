/*
 * Buff with duration -1 that a unit receives from a standard bearer, recording the giver in
 * bufferUnit.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffStandardBearerBonus : Buff {
	
	/// <summary>
	/// Kept out of .NET serialization, so it is unset after deserializing.
	/// </summary>
	[NonSerialized][DoNotSerialize] public HexaBattleUnit bufferUnit;
	public BuffStandardBearerBonus() {
		
	}
	
	public BuffStandardBearerBonus( HexaBattleUnit linkedUnit, HexaBattleUnit _bufferUnit ) : base( linkedUnit ) {
		bufferUnit = _bufferUnit;
		duration = -1;
	}
	
	public static BuffStandardBearerBonus create( HexaBattleUnit character, HexaBattleUnit _bufferUnit ) {
		
		BuffStandardBearerBonus buff = new BuffStandardBearerBonus( character, _bufferUnit );
		
		return buff;
	}
}
