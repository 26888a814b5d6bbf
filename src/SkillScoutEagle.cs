/*
 * Manages an eagle companion that gives a critical bonus buff to enemy units within two steps of
 * it. At spawn, the eagle is placed on the caster's tile, and a one-second tween triggers a first
 * check of all units. A click sends the eagle to a new tile; endMoveEagle then commits the
 * position, refreshes the field of view and re-checks every unit. Each enemy move step and enemy
 * death re-checks that one unit, and checkUnit keeps at most one buff from this eagle on each
 * enemy. isInBonusArea reads areaEagle as last refreshed: around eaglePosition after focus or
 * getFOV, or around the hovered tile after showRollOver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutEagle : Skill
{
    /// <summary>
    /// Tile where the eagle currently sits; it changes only in initSpawn and endMoveEagle.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
    public Vector3 eaglePosition;

    /// <summary>
    /// Destination chosen by onClick, read by use and then committed by endMoveEagle.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
    public Vector3 targetPosition;

    /// <summary>
    /// Two-step area around the eagle used for the bonus, the highlight and getFOV.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
    public TileArea areaEagle;

	[NonSerialized]
    [DoNotSerialize]
	public HexaScoutEagle eagle;

	[NonSerialized]
	[DoNotSerialize]
	protected HexaBG rollOver;

    /// <summary>
    /// Critical bonus copied into each buff, also shown in the description.
    /// </summary>
    public int bonusCritical = 20;

	//======================================================================================
	public SkillScoutEagle()
	{
		isSkill = true;
		unfocusUnit = true;
		nbTurnCouldown = 1;
		// One-turn cooldown, with a use limit high enough that it never matters within a turn.
		nbMaxUseTurn = 100000;
		isSpecial = true;
		mustInteractWithBattle = true;
	}

    //======================================================================================
    public override void initSkill()
    {
        rollOverTouchColor = new Color(0.9f, 0.2f, 0.66f, 1.0f);
        base.initSkill();

        // The eagle sprite lives under the projectile layer; the hover marker below lives under
        // the UI layer.
        GameObject go = GameObject.Instantiate(Singleton<Library>.Instance.prefabSkillScoutEagle) as GameObject;
        eagle = go.GetComponent<HexaScoutEagle>();
        go.transform.parent = Singleton<ProjectileLayer>.Instance.transform;
        eagle.initSprite();
        eagle.show();

        go = GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG) as GameObject;
        rollOver = go.GetComponent<HexaBG>();
        go.transform.parent = Singleton<UILayer>.Instance.transform;
        rollOver.initSprite();
        rollOver.setType(HexaBG.Type.SelectPurple);
        rollOver.overrideZPos = BattleConfig.zSocle;
    }

	//======================================================================================
	public override void initSpawn()
	{
		base.initSpawn();

		// The eagle starts on the caster's tile, and the area is computed around it with its start
		// tile included.
		eagle.teleport(character.tileCoord);

        areaEagle = new TileArea();
        areaEagle.startTile = character.tileCoord;
        areaEagle.algo = TileArea.Algo.NoDiagonals;
        areaEagle.walkable = TileArea.Walkable.Both;
        areaEagle.returnStart = true;
        areaEagle.areaRange = 2;
        areaEagle.refresh();

        eaglePosition = character.tileCoord;

		// bonusCritical is tweened to its own current value over one second, so the value stays
		// the same and the tween's OnComplete runs firstCheck after that second.
		TweenParms parms = new TweenParms();
        parms.Prop("bonusCritical", bonusCritical);
        parms.Ease(EaseType.EaseOutSine);
		parms.OnComplete(firstCheck);
		HOTween.To(this, 1.0f, parms);
	}
	//======================================================================================
	public void firstCheck()
	{
		// Every unit is passed in; checkUnit returns early for allies.
		foreach (Unit unit in Singleton<UnitsManager>.Instance.listUnits)
		{
			checkUnit(unit.getCharacter());
		}
	}

	//======================================================================================
	public override void unitDead()
	{
		base.unitDead();

		// When the caster dies, the eagle is hidden and every buff it gave is removed.
		eagle.hide();
		clearAllBuff();
	}

	//======================================================================================
	public override void selected()
	{
		base.focus();
        base.start();

		showUI();
        base.selected();
	}


	//======================================================================================
	public override void unselected()
	{
        base.unselected();
		hideUI();
        base.end();
	}

    //======================================================================================
    public override bool focus()
	{
        // Recentres the area on the eagle, not on the caster.
        areaEagle.reset();
        areaEagle.startTile = eaglePosition;
        areaEagle.refresh();
        return true;
	}
    //======================================================================================
    public override void getNotification()
    {
        UINotification.add(TextManager.GetText("skill_info_choose_area"), -1f);
    }

    //======================================================================================
    public override bool isAllowedUpdate(Vector3 dest)
	{
        // Any tile inside the map limits is a valid destination, so the eagle's move is not
        // limited by range.
        if (TileUtils.isOutOfLimit(dest)) return false;

		return true;
	}

	//======================================================================================
    public override void showRollOver(Vector3 tile)
    {
        // Recentres the area on the hovered tile and redraws it, previewing the bonus zone if the
        // eagle moved there. This leaves areaEagle centred on the hovered tile.
        areaEagle.reset();
        areaEagle.startTile = tile;
        areaEagle.refresh();
        hideUI();
        showUI();

        rollOver.show();
        rollOver.startBlink();
		rollOver.teleport(tile);
        base.showRollOver(tile);
    }

    //======================================================================================
    public override void hideRollOver()
    {
        rollOver.stopBlink();
        rollOver.hide();
        base.hideRollOver();
    }

	//======================================================================================
	public override bool onClick(Vector3 dest)
	{
		if(!base.onClick(dest)) return false;
		// Clicking the eagle's current tile is refused before the state changes.
		if(dest == eaglePosition) return false;
        Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		targetPosition = dest;

		use();
		return true;
	}

	//======================================================================================
	public override bool use()
	{
		if(!base.use()) return false;

		// endMoveEagle runs as the move's completion callback.
		eagle.moveTo(targetPosition, endMoveEagle);
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_zoe_eagle", character.gameObject);
		return true;
	}

	//======================================================================================
	public void endMoveEagle()
	{
        // The position is committed only once the eagle has arrived, then the field of view and
        // buffs are updated.
        eaglePosition = targetPosition;
		character.team.updateFOV(true, true);

		foreach (Unit unit in Singleton<UnitsManager>.Instance.listUnits)
		{
			checkUnit(unit.getCharacter());
		}

        Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}

    //======================================================================================
    public override void endMoveStep(HexaBattleUnit unit)
    {
        // Only enemy units are re-checked after each move step.
        if (unit.team.isEnemy(character.team))
        {
            checkUnit(unit);
            return;
        }
    }

    //======================================================================================
    public override void unitDead(HexaBattleUnit unit)
    {
        // A dead enemy goes through checkUnit, which removes its buff.
        base.unitDead(unit);

        if (unit.team.isEnemy(character.team))
        {
            checkUnit(unit);
            return;
        }
    }

	//======================================================================================
	void checkUnit(HexaBattleUnit unit)
	{
		// The lookup happens first because both the dead branch and the area branches use it. A
		// dead unit loses its buff. A unit in the area without a buff gains one, and a unit
		// outside with a buff loses it. Otherwise nothing changes, so no unit gets a second buff.
		BuffScoutEagle buff = Singleton<BuffManager>.Instance.getBuffScoutEagle(unit, eagle);

		if (character.team.isAlly(unit.team)) return;

		if (unit.isDead && buff != null)
		{
            Singleton<BuffManager>.Instance.deleteBuff(unit, buff);
			return;
		}

		if(isInBonusArea(unit))
		{
			if(buff == null)
            {
                Singleton<BuffManager>.Instance.addBuff(unit, getBuff(unit));
            }
        }
		else
		{
            if (buff != null)
    		    Singleton<BuffManager>.Instance.deleteBuff(unit, buff);
		}
	}
	
	//======================================================================================
	bool isInBonusArea(HexaBattleUnit unit)
	{
        // Checks the unit's tile against areaEagle's tiles as last refreshed.
        foreach (TileAreaNode n in areaEagle.allowedTiles)
        {
            if (n.position == unit.tileCoord)
            {
                return true;
            }
        }

        return false;
	}

	//======================================================================================
	public void clearAllBuff()
	{
		// Removes this eagle's buff from every unit that has one.
		foreach (Unit unit in Singleton<UnitsManager>.Instance.listUnits)
        {
            BuffScoutEagle buff = Singleton<BuffManager>.Instance.getBuffScoutEagle(unit.getCharacter(), eagle);
            if (buff != null) Singleton<BuffManager>.Instance.deleteBuff(unit.getCharacter(), buff);
        }
		
	}

	//======================================================================================
	public BuffScoutEagle getBuff(HexaBattleUnit unit)
	{
        // Each buff is tied to this eagle and carries bonusCritical.
        BuffScoutEagle buff = BuffScoutEagle.create(unit, eagle);
        buff.giveCritical = bonusCritical;
        return buff;
	}

	//======================================================================================
	public override bool showUI()
	{
		if(!base.showUI()) return false;

        int count = 0;
        // Draws the area's tiles inside the map limits, only while the skill is selected.
        foreach (TileAreaNode n in areaEagle.allowedTiles)
        {
            if (TileUtils.isOutOfLimit(n.position)) continue;

            if (Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected)
            {
                Singleton<Library>.Instance.prefabsAttack[count].setType(HexaBG.Type.Buff);
				Singleton<Library>.Instance.prefabsAttack[count].teleport(n.position);
				Singleton<Library>.Instance.prefabsAttack[count].show();
                count++;
            }
        }
		return true;
	}

	//======================================================================================
	public override bool hideUI()
	{
		if(!base.hideUI()) return false;
		
        // Hides every sprite in the highlight pool.
        for (int i = 0; i < Singleton<Library>.Instance.prefabsAttack.Length; i++)
		{
		    Singleton<Library>.Instance.prefabsAttack[i].hide();
		}
		return true;
	}
	//======================================================================================
	public List<HexaFOVNode> getFOV()
	{
        // Recentres the area on eaglePosition and turns each of its tiles into a field-of-view
        // node.
        areaEagle.reset();
        areaEagle.startTile = eaglePosition;
        areaEagle.refresh();

	    List<HexaFOVNode> fov = new List<HexaFOVNode>();
        foreach (TileAreaNode n in areaEagle.allowedTiles)
	    {
	        HexaFOVNode node = new HexaFOVNode(n.position);
	        fov.Add(node);
	    }
	    return fov;
	}
	//======================================================================================
	public override string getDescription()
	{
		// The literal 2 matches the areaRange set in initSpawn; bonusCritical fills the second
		// placeholder.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { 2, bonusCritical});
    }

}
