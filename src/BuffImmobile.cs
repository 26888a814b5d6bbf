/*
 * Roots the unit for one endTurn countdown by setting the immobile flag; it is deleted once its
 * duration of 1 reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffImmobile : Buff {

    public BuffImmobile()
    {

    }

    public BuffImmobile(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = 1;
        buffName = TextManager.GetText("ui_immobile");
        immobile = true;
        isOnce = true;
    }

    public static new BuffImmobile create(HexaBattleUnit character)
    {
        return new BuffImmobile(character);
    }
}
