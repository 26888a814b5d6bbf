/*
 * Slows the unit: movement range is lowered by 2 until Buff.endTurn has counted down its duration
 * of 2 and deleted it.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffCrippling : Buff {

    public BuffCrippling()
    {

    }

    public BuffCrippling(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = 2;
        buffName = TextManager.GetText("ui_cripple");
        rangeMove = -2;
        isOnce = true;
    }

    public static new BuffCrippling create(HexaBattleUnit character)
	{
        return new BuffCrippling(character);
    }
}
