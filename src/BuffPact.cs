/*
 * Pact buff linking a unit to bufferUnit, the unit that cast it, with drainDamages set to 10 and
 * duration -1.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffPact : Buff {

	[NonSerialized][DoNotSerialize] public HexaBattleUnit bufferUnit;
	public BuffPact() {
		
	}
	
	public BuffPact( HexaBattleUnit linkedUnit, HexaBattleUnit _bufferUnit ) : base( linkedUnit ) {
		bufferUnit = _bufferUnit;
		drainDamages = 10;
		duration = -1;
	}

	/// <summary>
	/// Once the Restore effect finishes, plays the potion sound and heals bufferUnit by 2. The buff
	/// removes itself from the character only after that heal completes.
	/// </summary>
	public override void drainDamage( int nb ) {
		new HexaFX( HexaFX.Type.Restore, character.transform.position, () => {
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone( "sfx_ui_potion_taken", character.gameObject );
		 	bufferUnit.heal( 2, () => {
				BuffManager.GetInstance().deleteBuff( character, this);	
			});
		});
	}
	
	public static BuffPact create( HexaBattleUnit character, HexaBattleUnit _bufferUnit ) {
		
		BuffPact buff = new BuffPact( character, _bufferUnit );
		
		return buff;
	}
}
