/*
 * Buff with duration -1 that ties the linked unit to its scout eagle object.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffScoutEagle : Buff {
	
	
	/// <summary>
	/// Only [NonSerialized], so .NET serialization leaves the eagle reference out.
	/// </summary>
	[NonSerialized] public HexaScoutEagle eagle;
		
	public BuffScoutEagle() {
		
	}
	
	public BuffScoutEagle( HexaBattleUnit linkedUnit, HexaScoutEagle _eagle ) : base( linkedUnit ) {
		eagle = _eagle;
		duration = -1;
	}
	
	public static BuffScoutEagle create( HexaBattleUnit character, HexaScoutEagle _eagle ) {
		
		BuffScoutEagle buff = new BuffScoutEagle( character, _eagle );
		
		return buff;
	}
}
