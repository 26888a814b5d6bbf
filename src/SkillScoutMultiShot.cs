/*
 * Carries out a scout attack that can fire up to nbArrows shots in one turn at reduced damage.
 * Points are paid only on the first shot of a turn. After each shot, afterAttack fires again at
 * the same tile while a living unit remains there and shots remain. Once that chain stops, the
 * skill is locked for the rest of the turn and its cooldown is started. beginTurn resets the shot
 * counter and the lock.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutMultiShot : SkillAttackScout
{
	/// <summary>
	/// Maximum shots per turn, also shown in the description.
	/// </summary>
	public int nbArrows = 3;
	/// <summary>
	/// Damage percentage used for every shot.
	/// </summary>
	public int nbDamageLess = 50;
    /// <summary>
    /// Points paid once per turn, on the first shot.
    /// </summary>
    public int skillPACost = 1;
	/// <summary>
	/// Shots fired this turn.
	/// </summary>
	public int nbShots;

	/// <summary>
	/// Tile of the first target, reused for each follow-up shot.
	/// </summary>
	public Vector3 targetPos;
	/// <summary>
	/// Once true, checkUse refuses further use this turn.
	/// </summary>
	public bool usingSkill;
	
	//======================================================================================
	public SkillScoutMultiShot()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbPACost = 0;

		unfocusUnit = true;
		mustInteractWithBattle = true;

        // percentDamages is set again in initSkill after getAttackData, so that later value is the
        // one used.
        percentDamages = nbDamageLess;
        canKnockBack = false;
    }

	//======================================================================================
	public override void initSkill()
	{
		getAttackData();
		percentDamages = nbDamageLess;
		// Allows one use per arrow within a turn.
		nbMaxUseTurn = nbArrows;

		base.initSkill();
	}

    //======================================================================================
    public override int getNbPACost()
    {
		return skillPACost;
    }

    //======================================================================================
    public override bool needPA()
	{
        // After the first shot no points are required, so follow-up shots are not blocked by an
        // empty pool.
        if(nbShots > 0) return false;

		return base.needPA();
	}

	//======================================================================================
	public override void beginTurn()
	{
		base.beginTurn();
		// Restores a full set of shots and clears the lock each turn.
		nbShots = 0;
		nbMaxUseTurn = nbArrows;
		usingSkill = false;
		canCancelSkill = true;
	}

    //======================================================================================
    public override bool use()
    {
        if (!base.use()) return false;

        // Points are deducted only on the first shot and only when BuffManager's skillNoPa check
        // is false. Example: with 3 points and a cost of 1, three shots leave 2 points.
        if(nbShots == 0 && !Singleton<BuffManager>.Instance.skillNoPa(character)) character.battlePACurrent -= skillPACost;

        nbShots++;
		// Once a shot has been fired, the skill can no longer be cancelled this turn.
		canCancelSkill = false;

		return true;
	}

	//======================================================================================
	public override bool checkUse()
    {
        if(!base.checkUse()) return false;
		
		// Refuses use once every shot is spent or the skill has been locked.
		if(nbShots >= nbArrows) return false;
        if (usingSkill) return false;

        return true;
	}

	//======================================================================================
	public override void selected()
	{
        base.selected();
        base.focus();
        base.start();
	}
	

	//======================================================================================
	public override void unselected()
	{
		// Sets passTurnAutomaticaly on the battle state before the base unselect.
		Singleton<BattleState>.Instance.passTurnAutomaticaly = true;
		base.unselected();
        base.end();
	}

    //======================================================================================
    public override void endAttack()
    {
        // Records the first target's tile before the base endAttack, so afterAttack can aim at the
        // same spot.
        targetPos = targetsUnit[0].tileCoord;

        base.endAttack();
    }

    //======================================================================================
    public override void afterAttack()
    {
		// If the target tile has no living unit, the chain stops. The skill is locked to one use
		// and the cooldown is set to nbTurnCouldown minus getCooldown().
		if(UnitsManager.getCharacterAtTileNotDead(targetPos) == null)
		{
		    usingSkill = true;
		    nbMaxUseTurn = 1;
		    nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
            base.afterAttack();
            return;
		}

        // The chain also stops when all shots are spent or hasTarget finds nothing, with the same
        // lock and cooldown.
        if (nbShots >= nbArrows || !hasTarget())
		{
		    usingSkill = true;
		    nbMaxUseTurn = 1;
		    nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
            base.afterAttack();
            return;
		}
		
        // Otherwise another shot is launched at the same tile, which comes back here through use
        // and afterAttack.
        launchSkill(targetPos);
    }
    //======================================================================================
    public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {nbArrows});
    }
}
