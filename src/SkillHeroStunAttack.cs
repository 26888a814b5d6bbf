/*
 * Hero stun attack: a non-missable attack that, once a hit resolves, shows a stun text and stuns
 * the target unless it is immune. With skillArea off, targeting, clicking and target checks all
 * fall through to SkillAttackHero. With it on, the skill ignores the clicked positions and takes
 * every tile in area.allowedTiles, so onClick, getTargetsUnit and hasTarget share one filter: a
 * living, targetable unit that is not an ally, or any unit when friendlyFire is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillHeroStunAttack : SkillAttackHero
{
	/// <summary>
	/// Switches the skill between single-target behaviour from the base class and hitting every
	/// valid unit in the current area.
	/// </summary>
	public bool skillArea = false;

	public SkillHeroStunAttack()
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

		// Set after getAttackData, so whatever that call loads, this skill ends up unable to miss.
		isMissable = false;

		base.initSkill();
	}

	public override bool onClick(Vector3 dest) 
	{
		if(!skillArea)
			return base.onClick(dest);

        // In area mode a click launches at dest only when some tile in the area holds a valid
        // target; the method returns false whether or not it launched.
        if(hasTarget())
            launchSkill(dest);
        
        return false;
    }

	public override List<HexaBattleUnit> getTargetsUnit(Vector3 startPos, Vector3 pos)
    {
        if(!skillArea)
            return base.getTargetsUnit(startPos, pos);

        // Both startPos and pos are ignored here; the hit list comes only from the area's allowed
        // tiles.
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

	public override bool endAttack(HexaBattleUnit target, Fight fight)
    {	
    	// The text and stun are applied only when the base attack reports success.
    	if(!base.endAttack(target, fight))
			return false;
		
		HexaFX FX = new HexaFX(HexaFX.Type.Texte, target.transform.position, null);
		FX.changeText(TextManager.GetText("ui_stun"));
		
		// The stun text above is shown even to an immune target; only the buff itself is skipped.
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

		// Uses the same filter as getTargetsUnit but stops at the first match instead of building
		// a list.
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
