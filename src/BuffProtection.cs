/*
 * Protection buff with duration -1 that makes the linked unit untargetable and remembers
 * bufferUnit, the unit that granted it.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffProtection : Buff {
	
	
	/// <summary>
	/// Kept out of .NET serialization, so a deserialized buff has no bufferUnit.
	/// </summary>
	[NonSerialized][DoNotSerialize] public HexaBattleUnit bufferUnit;
	public BuffProtection() {
		
	}
	
	public BuffProtection( HexaBattleUnit linkedUnit, HexaBattleUnit _bufferUnit ) : base( linkedUnit ) {
		bufferUnit = _bufferUnit;
		isTargetable = false;
		duration = -1;
	}
	
	public static BuffProtection create( HexaBattleUnit character, HexaBattleUnit _bufferUnit ) {
		
		BuffProtection buff = new BuffProtection( character, _bufferUnit );
		
		return buff;
	}
}
