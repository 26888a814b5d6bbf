/*
 * Endless blinding effect: it sets the dazzle flag and a large negative accuracy modifier until
 * removed elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffDazzle : Buff {

    public BuffDazzle()
    {

    }

    public BuffDazzle(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = -1;
        accuracy = -5000;
        dazzle = true;
        buffName = TextManager.GetText("ui_dazzle");
        isOnce = true;
    }

    public static new BuffDazzle create(HexaBattleUnit character)
	{
        return new BuffDazzle(character);
    }
}
