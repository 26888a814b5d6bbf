/*
 * Endless bleeding effect. Because triggerOnEnemyTurn is set, it fires at the start of every
 * team's turn, and each time it deals one point of bleeding damage to the unit's life.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffBleeding : Buff
{

    public BuffBleeding()
    {

    }

    public BuffBleeding(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = -1;
        buffName = TextManager.GetText("ui_bleeding");
        bleeding = true;
        isOnce = true;
		triggerOnEnemyTurn = true;
    }

    public override void triggerBeginTurn(Action callback)
    {
        use(callback);
    }

    public override bool use(Action callback)
    {
		if(!base.use(callback))	
		{
			return false;
		}
		
        Damage damage = new Damage();
        damage.type = BattleConfig.DamageType.Bleeding;
        damage.target = BattleConfig.DamageTarget.Life;
        // A flat 1 point. The callback goes to takeDamages, so the turn resumes only after the
        // damage is resolved.
        damage.nb = 1;

        character.takeDamages(damage, callback);

        return true;
    }

    public static new BuffBleeding create(HexaBattleUnit character)
    {
        return new BuffBleeding(character);
    }
}
