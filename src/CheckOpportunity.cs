/*
 * Runs the chain of opportunity attacks a character suffers from the enemy units it is aggroed by,
 * either when it moves (checkRun) or when it attacks (checkAttack). The caller must set character
 * and callback before either entry point. Each entry point builds a filtered list of eligible
 * units; if the list is empty, callback fires at once, otherwise checkOpportunity starts.
 * checkOpportunity launches one attack at a time and starts the next from the attacker's
 * callbackEndAttack. unitsOpportunity and indexOpportunity are the state that chain shares, so
 * callback fires once, when the list is used up or the character dies.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckOpportunity
{
    public System.Action callback;
    public Vector3 tile;
    public HexaBattleUnit character;
    int indexOpportunity;
    List<HexaBattleUnit> unitsOpportunity = new List<HexaBattleUnit>();
    public CheckOpportunity(Vector3 _tile) {
        tile= _tile;
    }
    public void checkRun() {
        // Rebuilds the list and resets the index on every call, so the same instance can be reused
        // for a later check.
        unitsOpportunity = getUnitsOpportunityMove();
		indexOpportunity = 0;
        if (unitsOpportunity.Count != 0) {
            // Re-applies the character's current facing before the chain starts.
            character.changeDirection(character.direction);
            checkOpportunity();
        } else {
            callback();
        }
    }
    public List<HexaBattleUnit> getUnitsOpportunityMove() {
        List<HexaBattleUnit> units = new List<HexaBattleUnit>();
        List<HexaBattleUnit> unitsAggro = character.isAggroBy();
        foreach(HexaBattleUnit unit in unitsAggro) {

            // A unit is kept only if every condition holds. The move variant checks the
            // character's immunity with immuneOpportunityMove, while the attack variant uses
            // immuneOpportunity.
            if (!character.isTargetable() || 
                BuffManager.Instance.immuneOpportunityMove(character) ||
                !BuffManager.Instance.isOpportunity(unit) || 
                !BuffManager.Instance.opportunityCanAttack(unit,character) ||
                !BuffManager.Instance.canAttackUnit(unit,character) ||
                !unit.skillAttack.hasAmmo() ||
                !unit.skillAttack.isAllowedAttack(character.tileCoord)) continue;
            {
                units.Add(unit);
            }

        }
        return units;  
    }
    public void checkAttack(HexaBattleUnit target, BattleConfig.AttackType attackType) {
        // Only melee (CAC) and Range attacks provoke opportunity attacks. Any other attack type
        // ends at once through callback.
        if (attackType != BattleConfig.AttackType.CAC && 
            attackType != BattleConfig.AttackType.Range)  {
            callback();
            return;
        }
        unitsOpportunity = getUnitsOpportunityAttack(target);
        indexOpportunity = 0;
        if (unitsOpportunity.Count != 0) {
            character.changeDirection(character.direction);
            checkOpportunity();
        } else {
            callback();
        }
    }
    public List<HexaBattleUnit> getUnitsOpportunityAttack(HexaBattleUnit target) {
        List<HexaBattleUnit> units = new List<HexaBattleUnit>();
        List<HexaBattleUnit> unitsAggro = character.isAggroBy();
        foreach(HexaBattleUnit unit in unitsAggro) {
            
            // The unit being attacked is left out, so only the other aggroing units strike back.
            if (unit == target ||
                !character.isTargetable() || 
                BuffManager.Instance.immuneOpportunity(character) ||
                !BuffManager.Instance.isOpportunity(unit) || 
                !BuffManager.Instance.opportunityCanAttack(unit,character) ||
                !BuffManager.Instance.canAttackUnit(unit,character) ||
                !unit.skillAttack.hasAmmo() ||
                !unit.skillAttack.isAllowedAttack(character.tileCoord)) continue;
            {
                units.Add(unit);
            }
            
        }
        return units;  
    }
    void checkOpportunity() {
        // Guard against running past the end of the list; the end-of-chain callback is fired from
        // callbackEndAttack instead.
        if (indexOpportunity == unitsOpportunity.Count) return;
        HexaBattleUnit unit = unitsOpportunity[indexOpportunity];
        indexOpportunity += 1;
        // The end handler is attached before the attack starts, so it is in place when the attack
        // finishes. If the character has died, the remaining attackers are skipped and callback
        // fires.
        unit.skillAttack.callbackEndAttack = () => {
            if (indexOpportunity == unitsOpportunity.Count || character.isDead) {
                callback();
            } else {
                checkOpportunity();
            }
        };
        BuffManager.Instance.opportunityAttack(unit, character);
        AudioManager.Instance.playStandalone("fight_counterattack",character.gameObject);
        // The attack itself does not start here. It starts inside the HexaFX completion action,
        // which clears the attacker's targets, aims it at the character and starts an Opportunity
        // attack.
        HexaFX text = new HexaFX(HexaFX.Type.Texte, unit.transform.position, () => {
            unit.skillAttack.resetTargets();
            unit.skillAttack.addTarget(character);
            unit.skillAttack.startAttack(BattleConfig.AttackType.Opportunity);
        });
        text.changeText(TextManager.GetText("ui_opportunity"));
    }
}
