/*
 * Paladin stun attack: a non-missable attack that, after a successful hit, shows a stun text and
 * stuns the target unless it is immune. With skillArea off, targeting, clicking and target checks
 * come from SkillAttackPaladin. With it on, the clicked positions are ignored and every tile of
 * area.allowedTiles is used. onClick, getTargetsUnit and hasTarget then share one filter: a
 * living, targetable non-ally, or any unit when friendlyFire is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillPaladinStunAttack : SkillAttackPaladin
{
	/// <summary>
	/// Selects between single-target behaviour from the base class and hitting every valid unit in
	/// the area.
	/// </summary>
	public bool skillArea = false;

	public SkillPaladinStunAttack()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;

		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		getAttackData();

		// Set after getAttackData, so whatever that call loads, the attack ends up unable to miss.
		isMissable = false;

		base.initSkill();
	}

	public override bool onClick(Vector3 dest) 
	{
		if(!skillArea)
			return base.onClick(dest);

        // A launch happens only if some area tile holds a valid target; the method returns false
        // either way.
        if(hasTarget())
            launchSkill(dest);
        
        return false;
    }

	public override List<HexaBattleUnit> getTargetsUnit(Vector3 startPos, Vector3 pos)
    {
        if(!skillArea)
            return base.getTargetsUnit(startPos, pos);

		// startPos and pos are not used; only area.allowedTiles decides the hit list.
		List<HexaBattleUnit> charactersHit = new List<HexaBattleUnit>();

		foreach(TileAreaNode tileNode in area.allowedTiles)
	    {
		    HexaBattleUnit unitHit = UnitsManager.getCharacterAtTileNotDead(tileNode.position);
		    if(unitHit != null)
		        if(!character.team.isAlly(unitHit.team) || friendlyFire)
		        {
			        if(!unitHit.isTargetable()) continue;
			        charactersHit.Add(unitHit);
		        }
	    }

        return charactersHit;
    }

	public override void selected()
	{
		base.selected();
		base.focus();
		base.start();
	}

	public override void unselected()
	{
		base.unselected();
		base.end();
	}

	public override void beginFight(int index, Action callback)
	{
		base.beginFight(index, callback);
	}

	public override bool endAttack(HexaBattleUnit target, Fight fight)
    {	
    	// No text or stun is added if the base attack fails.
    	if(!base.endAttack(target, fight))
			return false;
		
		HexaFX FX = new HexaFX(HexaFX.Type.Texte, target.transform.position, null);
		FX.changeText(TextManager.GetText("ui_stun"));
		
		// The stun text is already shown, even to an immune target; only the buff is skipped.
		if(!Singleton<BuffManager>.Instance.immuneStun(target))
		{
			BuffStun stun = BuffStun.create(target);
			Singleton<BuffManager>.Instance.addBuff(target, stun);
		}

       	return true;
    }

    public override bool hasTarget()
    {
        if(!skillArea) 
            return base.hasTarget();

		// Same filter as getTargetsUnit, returning true at the first unit that passes.
		foreach(TileAreaNode tileNode in area.allowedTiles)
        {
	        HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(tileNode.position);
	        if(target == null)
	            continue;

	        if(!target.isTargetable())
	           continue;
	        if(!character.team.isAlly(target.team) || friendlyFire)
	           return true;
        }

        return false;
    }

	public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}
