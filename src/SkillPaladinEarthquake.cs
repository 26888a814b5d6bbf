/*
 * Paladin area attack centred on the caster that needs no map click. initSkill copies
 * percentDamagesAttack into percentDamages and makes hits undodgeable and unmissable. useSkill
 * launches at the caster's own tile only when the area holds a valid target: a living, targetable
 * non-ally, or anyone with friendlyFire. The melee step shakes the camera and takes camera control
 * away, and end gives it back. showUI and hideUI mark and reset the same target set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillPaladinEarthquake : SkillAttackPaladin
{
	/// <summary>
	/// Copied into percentDamages by initSkill after getAttackData, so it overrides any value
	/// loaded there; 100 keeps full damage.
	/// </summary>
	public int percentDamagesAttack = 100;

	public SkillPaladinEarthquake()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;

		unfocusUnit = true;
		mustInteractWithBattle = false;
	}

	public override void initSkill()
	{
		getAttackData();

		percentDamages = percentDamagesAttack;
		isMissable = false;
		isDodgeable = false;

		base.initSkill();
	}

	/// <summary>
	/// The empty rollover and notification overrides mean no tile preview or prompt appears, since
	/// no tile is chosen.
	/// </summary>
	public override void showRollOver(Vector3 tile)
	{
	}

	public override void hideRollOver()
	{
	}

	public override void getNotification()
	{
	}

	public override void useSkill()
	{
		if(!hasTarget())
			return;

        launchSkill(character.tileCoord);

        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_theogal_cyclone", character.gameObject);
	}

	public override List<HexaBattleUnit> getTargetsUnit(Vector3 startPos, Vector3 pos)
    {
        // Both positions are ignored; targets come only from area.allowedTiles.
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

	public override void startCac()
	{
        // Camera control is taken away here and given back only in end, so end must follow every
        // startCac.
        WorldCamera.GetInstance().shake(1f, 0.5f);

        WorldCamera.GetInstance().stopControlCamera();

        endCac();
	}

	public override void end()
	{
        WorldCamera.GetInstance().startControlCamera();

		base.end();
	}

	/// <summary>
	/// Uses the same filter as getTargetsUnit but returns at the first match.
	/// </summary>
	public override bool hasTarget()
    {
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

    public override bool showUI()
	{
		if(!base.showUI())
			return false;

		foreach(HexaBattleUnit cible in getTargetsUnit(character.tileCoord))
        {
             refreshUItarget(cible, character.tileCoord, HexaUIUnitSocle.Style.Attackable, true);
        }

		return true;
	}

	public override bool hideUI()
	{
		if(!base.hideUI())
			return false;

		// Resets the same units that showUI marked.
		foreach(HexaBattleUnit cible in getTargetsUnit(character.tileCoord))
        {
        	cible.uiSocle.reset();
        	cible.uiUnit.hidePercentTouch();
        }

		return true;
	}

	public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}
