/*
 * Guard stance: it sets guardMod and +10 dodge, and gives player-allied units immunity to
 * criticals. The normal endTurn is overridden to keep the buff. The countdown instead runs from
 * triggerBeginTurn, so a duration of 1 lasts until the owner's next turn start.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffGuard : Buff
{
    public BuffGuard()
    {

    }

    public BuffGuard(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = 1;
        buffName = TextManager.GetText("ui_guard");
        guardMod = true;
        dodge = 10;
		if(linkedUnit.team.isAlly(Singleton<UnitsManager>.Instance.playerTeam)) // if player, remove critical
			immuneCritical = true;
    }

    public override bool use(Action callback)
    {
        if (!base.use(callback))
        {
            return false;
        }

        if (callback != null)
        {
            callback();
        }

        return true;
    }

	public override bool endTurn()
	{
		// Returning true without counting down keeps the guard through the end of the turn.
		return true;
	}

    public override void triggerBeginTurn(Action callback)
    {
        base.triggerBeginTurn(callback);
		// Runs the real countdown after the callback; with duration 1 this deletes the buff.
		base.endTurn();
    }

	public override void delete()
	{
		base.delete();
		// Clears the flag when the buff is deleted so the unit no longer counts as guarding.
		guardMod = false;
	}

    public static new BuffGuard create(HexaBattleUnit character)
    {
        return new BuffGuard(character);
    }
}
