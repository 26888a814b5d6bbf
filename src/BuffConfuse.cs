/*
 * Confusion: at the start of any team's turn, the unit attacks a random unit within reach of its
 * attack skill, allies included, at half damage, and the buff then removes itself. If the unit
 * cannot attack, or no target list is returned, the buff is deleted at once and the callback
 * invoked. Otherwise deletion and the callback wait until the attack's end callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BuffConfuse : Buff
{

    public BuffConfuse()
    {

    }

    public BuffConfuse(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = 2;
        confuse = true;
        isOnce = true;
        replacedIfOnce = false;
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
		
        // A unit that cannot attack loses the confusion immediately rather than keeping it.
        if (!character.checkAttack())
        {
            Singleton<BuffManager>.Instance.deleteBuff(character, this.GetType());
            if (callback != null)
            {
                callback();
            }
            return true;
        }

        // Friendly fire is forced on only while targets are gathered, so allies become candidates.
        // The saved flag is restored so the skill's normal setting is kept afterward.
        bool ff = character.skillAttack.friendlyFire;
        character.skillAttack.friendlyFire = true;
        List<HexaBattleUnit> targetList = character.skillAttack.getTargets(character.tileCoord);
        character.skillAttack.friendlyFire = ff;

        if (targetList != null)
        {
            HexaBattleUnit targetUnit = targetList[RandomConfig.Range(0, targetList.Count)];
            character.skillAttack.addTarget(targetUnit);
            // Deletion and the turn callback are deferred until the forced attack has finished.
            character.skillAttack.callbackEndAttack = () =>
            {
                Singleton<BuffManager>.Instance.deleteBuff(character, this.GetType());
                callback();
            };

            BattleConfig.AttackType atkType = BattleConfig.AttackType.ConfuseMelee;
            if (character.skillAttack.isRange())
            {
                atkType = BattleConfig.AttackType.ConfuseRange;
            }

			// Set before the attack starts so the attack deals 50% less damage.
			percentDamagesSup = -50;
            // The confusion text plays first; vigilance and the attack start only when that effect
            // completes.
            new HexaFX(HexaFX.Type.Texte, character.transform.position, () =>
            {
                character.skillAttack.startVigilance();
                character.skillAttack.startAttack(atkType);
            }).changeText(TextManager.GetText("ui_confuse"));

            return true;
        }

        Singleton<BuffManager>.Instance.deleteBuff(character, this.GetType());
        if (callback != null)
        {
            callback();
        }

        return true;
    }

    public static new BuffConfuse create(HexaBattleUnit character)
    {
        return new BuffConfuse(character);
    }
}
