/*
 * Resolves what happens when a character enters a tile. A trap on the tile takes priority and
 * receives the callback. Otherwise, unless the entry is a knockback, living enemies with vigilance
 * that can reach the character attack it one after another. The chain advances from each
 * attacker's callbackEndAttack, and callback fires once at the end. The three-argument constructor
 * calls check immediately, so isKnockback is still false during that check; to set isKnockback
 * first, use the one-argument constructor, then set the fields and call check.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckTile
{
    public System.Action callback;
    public Vector3 tile;
    public HexaBattleUnit character;
    int indexVigilance;
    public bool isKnockback;
    List<HexaBattleUnit> unitsVigilance = new List<HexaBattleUnit>();
    public CheckTile(Vector3 _tile) {
        tile = _tile;
    }
    /// <summary>
    /// This constructor runs check() at once, so it takes the character that enters the tile.
    /// </summary>
    public CheckTile(Vector3 _tile, HexaBattleUnit _character, System.Action _callback) {
        tile= _tile;
        character = _character;
        callback = _callback;
        check();
    }
    public void check() {
        HexaTrap trap = FightManager.Instance.getTrap(tile);
        if (trap) {
            character.changeDirection(character.direction);
            // The trap takes over the callback, and the method returns without checking vigilance.
            trap.trigger(character, callback);
            return;
        }
        // Knockback entries skip vigilance entirely and go straight to callback.
        if (!isKnockback) {
            unitsVigilance = new List<HexaBattleUnit>();
            indexVigilance = 0;
            // The result is null-checked, and an untargetable character draws no vigilance
            // attacks.
            List<HexaBattleUnit> lstEnemy = UnitsManager.Instance.getCharactersNotDead(character.team,Team.Type.Enemy);
            if (lstEnemy != null && character.isTargetable()) {
                foreach (HexaBattleUnit enemy in lstEnemy) {
                    // An enemy joins only if every check holds, including enemy.checkAttack and
                    // having ammunition.
                    if (!BuffManager.Instance.isVigilance(enemy) || 
                        !enemy.checkAttack() || 
                        !BuffManager.Instance.vigilanceCanAttack(enemy,character) ||
                        !BuffManager.Instance.canAttackUnit(enemy,character) ||
                        !enemy.skillAttack.hasAmmo() ||
                        !enemy.skillAttack.isAllowedAttack(character.tileCoord)) continue;
                    {
                        unitsVigilance.Add(enemy);
                    }            
                }
            }
            if (unitsVigilance.Count != 0) {
                character.changeDirection(character.direction);
                checkVigilance();
                return;
            }
        }  
        callback();      
    }
    void checkVigilance() {
        // Only a guard: the final callback is fired from callbackEndAttack, not here.
        if (indexVigilance == unitsVigilance.Count) return;
        HexaBattleUnit enemy = unitsVigilance[indexVigilance];
        indexVigilance += 1;
        enemy.skillAttack.callbackEndAttack = () => {
            // If the character dies, the remaining vigilant enemies do not attack.
            if (indexVigilance == unitsVigilance.Count || character.isDead) {
                callback();
            } else {
                checkVigilance();
            }
        };
        enemy.skillAttack.resetTargets();
        enemy.skillAttack.addTarget(character);
        enemy.skillAttack.startVigilance();
        enemy.skillAttack.startAttack(BattleConfig.AttackType.Vigilance);
        // The vigilance buff hook is notified after the attack has been started.
        BuffManager.Instance.vigilanceAttack(enemy, character);
    }
}
