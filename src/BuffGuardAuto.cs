/*
 * Endless buff that, at each endTurn, re-enters guard through the unit's guard skill. It does so
 * only when the unit is not already guarding, has that skill and its setup enables guard mode.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffGuardAuto : Buff
{
    public BuffGuardAuto()
    {

    }

    public BuffGuardAuto(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = -1;
		guardAuto = true;
    }

	public override bool endTurn()
	{
		if(!Singleton<BuffManager>.Instance.isGuard(character) && character.skillGuard != null && character.units.setup.guardMod)
		character.skillGuard.use();

		return base.endTurn();
	}

    public static new BuffGuardAuto create(HexaBattleUnit character)
    {
        return new BuffGuardAuto(character);
    }
}
