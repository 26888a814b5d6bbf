/*
 * One point of virtual armor that stays through the end of turn and expires at the owner's next
 * turn start. At that point base.endTurn zeroes the armor, refreshes the UI and deletes the buff.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffGuardArmorPaladin : Buff
{
    public BuffGuardArmorPaladin()
    {

    }

    public BuffGuardArmorPaladin(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = 1;
        armorVirtual = 1;
    }

    public override bool use(Action callback)
    {
        if (!base.use(callback))
        {
            return false;
        }

        // EndBuff
        if (callback != null)
        {
            callback();
        }

        return true;
    }

	public override bool endTurn()
	{
		// Skips the end-of-turn countdown; expiry is handled in triggerBeginTurn instead.
		return true;
	}

    public override void triggerBeginTurn(Action callback)
    {
        base.triggerBeginTurn(callback);
		base.endTurn();
    }

    public static new BuffGuardArmorPaladin create(HexaBattleUnit character)
    {
        return new BuffGuardArmorPaladin(character);
    }
}
