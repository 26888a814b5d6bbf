/*
 * Endless effect that heals the owner by healEndTurn at the end of the owner's turn. A restore
 * effect and a sound play only when the unit is within the player's field of view.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffHealEndTurn : Buff {

	/// <summary>
	/// Amount healed each time; assigned by whoever creates the buff.
	/// </summary>
	public int healEndTurn;
    
    public BuffHealEndTurn()
    {

    }

    public BuffHealEndTurn(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = -1;
        buffName = string.Empty;
		isOnce = true;
    }

    public override void triggerEndTurn(Action callback)
    {
        use(callback);
    }

    public override bool use(Action callback)
    {
		if(!base.use(callback))	
		{
			return false;
		}

		if(Singleton<UnitsManager>.Instance.isInFOVPlayer(character.tileCoord))
		{
			new HexaFX(HexaFX.Type.Restore, character.transform.position, null);
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone ("sfx_ui_potion_taken", character.gameObject);
		}

		// Healing runs whether or not the unit is visible; the callback continues the turn after
		// heal finishes.
		character.heal(healEndTurn, callback);

        return true;
    }

    public static new BuffHealEndTurn create(HexaBattleUnit character)
    {
		return new BuffHealEndTurn(character);
    }
}
