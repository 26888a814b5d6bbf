/*
 * Base status effect for a battle unit: it holds the stat modifiers and status flags that other
 * code reads, plus virtual hooks that subclasses override to act. beginTurn and endTurnBuff act as
 * gates. They call triggerBeginTurn or triggerEndTurn only on the owner team's turn, or on any
 * turn when triggerOnEnemyTurn is set. On every other path they just invoke the callback, so the
 * caller's turn sequence continues. endTurn counts the duration down and, when it runs out, asks
 * BuffManager to delete the buff.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// Fields marked NonSerialized hold live unit references and are not written with the buff. A buff
/// rebuilt from saved data therefore has no character until one is assigned.
/// </summary>
[Serializable()]
public class Buff {

	// Nom du buff
	public string buffName;

	// Description
	public string buffDescription;

	// Unité concernée
	[NonSerialized]
	[DoNotSerialize]
    public HexaBattleUnit character;


	// Active or not
	public bool isActive = true;
	
	// Durée
	public bool isOnce;
	public bool replacedIfOnce = true;

	/// <summary>
	/// The number of endTurn calls the buff survives; -1 means it never expires through endTurn.
	/// For example, a duration of 2 gives 1 after the first call, then 0 after the second, which
	/// deletes the buff.
	/// </summary>
	public int duration = 1;

	// Is targetable
	public bool isTargetable = true;
	
	
	// Bonus
	public int rangeMove;
	public int rangePercentMove;
	public int rangeAttack;
	public int nbAttack;

	public int strength;
	public int percentDamagesSup;

	public int dodge;		// Parade
	
	public int critical;
	public int giveCritical;

	public int accuracy;
	public int breakArmor;
	public int percentAccuracySup;
	public float accuracyPenaltyDistance;
	public float accuracyPenaltyStartDistance;

	public int armorVirtual;
	
	public int gainXP;
	public int gainPA;
	
	public int reduiceDamage;
	public int increaseDamageTaken;
	public int reduicePercentDamage;


	/* Special */
	
	
	// Moves
	public bool stun;
	public bool sleep;
	public bool bleeding;
	public bool dazzle;
	public bool confuse;
	public bool immobile;
	public bool ignoreObstacle;
	
	// Bearings
	public int rangeBearer;
	public int dodgePercentBearer;
	public int criticalPercentBearer;
	public int reduiceDamageBearer;
	public int percentIgnoreArmor;


	// Invisible
    public bool invisible;

	// Guard
	public bool guardMod;
	public int guardNbAttack;
	
	[NonSerialized]
	[DoNotSerialize]
	public List<HexaBattleUnit> guardTargets = new List<HexaBattleUnit>();
	
	// Vigilance
	public bool vigilanceMod;
	public int vigilanceNbAttack;
	
	[NonSerialized]
	[DoNotSerialize]
	public List<HexaBattleUnit> vigilanceTargets = new List<HexaBattleUnit>();
	
	// Opportunity
	public bool opportunityMod;	
	
	[NonSerialized]
	[DoNotSerialize]
	public List<HexaBattleUnit> opportunityTargets = new List<HexaBattleUnit>();
	
	public bool hasFreeMove;		// L'équipe a des mouvements gratuites (uniquement allié)
	public bool hasFreeAtk;		// L'équipe a des atk gratuites (uniquement allié)
	
	[NonSerialized]
	[DoNotSerialize]
	public HexaBattleUnit cantAttackUnit;		// Ne peut pas attaquer le joueur

	// Regeneration du bouclier

	public int regenArmor;
	public bool knockbackAttack;

	// 1.46
	
	// Guard auto
	public bool guardAuto;
	
	// Vigilance auto
	public bool vigilanceAuto;


	// Debut 1.52 
	public int percentDamageCritical;

	public int percentBleeding;

	public int percentBleedingBear;

	public int percentStun;

	public int percentPoison;

	public int percentConfuse;
	
	public int percentBlind;

	public int percentCripple;

	public int effectDurationBleeding;

	public int effectDurationPoison;

	public int effectDurationCripple;

	public int reduiceCooldown;

	public int lifeSteal;

	public int lifeStealCritical;
	
	// Fin 1.52 

	public bool dealMaxDamage;

	// Debut 1.53 

	public bool attackNoMiss;

	public int percentMiddleLife;

	public bool criticalStun;

	public bool hasNbDamageIfNotBackStab;
	public int nbDamageIfNotBackStab;
	[OptionalField] 
	public bool hasNbDamageByRange;
	[OptionalField] 
	public int nbDamageByRange;

	public int percentXP;

	public bool teleport;

	public int nbDamageCritical;

	public bool skillNoPA;

	// Debut 1.55
	public bool immuneTeleport;
	public bool immuneKnockBack;
	public bool immuneMoveMeleePenality;
	public bool immuneOpportunity;
	public bool immuneOpportunityMove;
	public bool immuneVigilanceAtk;
	public bool immuneGuardAtk;
	public bool immuneCritical;
	public bool immuneStun;
	public bool triggerOnEnemyTurn;
	// Fin 1.55
	

	// 1.58
	// Drain
	public int drainDamages;
	
	// === OVERRIDE === // 

    public Buff()
    {

    }
	
	public Buff(HexaBattleUnit linkedUnit)
	{
		character = linkedUnit;
	}

    /// <summary>
    /// Routes the start-of-turn hook: the owner's own turn, or any turn when triggerOnEnemyTurn is
    /// set, reaches triggerBeginTurn. Otherwise only the callback runs, so the caller is never left
    /// waiting.
    /// </summary>
    public virtual void beginTurn(Action callback)
    {
        if (character.team == Singleton<TurnManager>.Instance.currentTurn)
        {
			triggerBeginTurn(callback);
        }
        else
        {
			if(triggerOnEnemyTurn){
				triggerBeginTurn(callback);
			}
			else{
				if (callback != null)
				{
					callback();
				}
			}
        }

    }

    /// <summary>
    /// The default hook does nothing but pass control back. Subclasses replace it with their effect
    /// and become responsible for invoking the callback.
    /// </summary>
    public virtual void triggerBeginTurn(Action callback)
    {
        if (callback != null)
        {
            callback();
        }
    }

	/// <summary>
	/// Same gate as beginTurn, applied to the end-of-turn hook.
	/// </summary>
	public virtual void endTurnBuff(Action callback)
	{
		if(character.team == Singleton<TurnManager>.Instance.currentTurn)
		{
			triggerEndTurn(callback);
		}
		else
		{
			if(triggerOnEnemyTurn){
            	triggerEndTurn(callback);
			}
			else{
				if (callback != null)
				{
					callback();
				}
			}
		}
	}

    public virtual void triggerEndTurn(Action callback)
    {
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// With no linked unit it invokes the callback itself and returns false. Overrides that see
    /// false return immediately, so the callback is not invoked a second time.
    /// </summary>
    public virtual bool use(Action callback)
    {
        if (character == null)
        {
            if (callback != null)
            {
                callback();
            }
            return false;
        }

        return true;
    }

	public virtual void endMoveStep(HexaBattleUnit unit)
	{

	}
	
	public virtual void delete()
	{
		
	}

	// Return false if the buff is end
	public virtual bool endTurn()
	{
		// An endless buff (-1) skips the countdown and always reports that it is still alive.
		if(duration != -1)
		{
			duration--;
			
			if(duration <= 0)
			{
				// Virtual armor is zeroed and the unit's UI refreshed before deletion, so the
				// display drops the expired armor.
				if(armorVirtual > 0)
				{
					armorVirtual = 0;
					character.uiUnit.refresh();
				}
				
				Singleton<BuffManager>.Instance.deleteBuff(character, this);
				return false;
			}
		}
		return true;
	}
	
	// Return false if the buff is end
	public virtual bool endAttack()
	{
		// Base buffs do not survive an attack; overrides decide otherwise.
		return false;
	}

	public virtual void blockDamage(int nb)
	{

	}
	
	public virtual void drainDamage(int nb)
	{

	}

    /// <summary>
    /// Each subclass hides this with its own static create that builds its type.
    /// </summary>
    public static Buff create(HexaBattleUnit character)
    {
		return new Buff(character);
    }
}
