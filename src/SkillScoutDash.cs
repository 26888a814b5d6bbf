/*
 * Teleports the caster to a visible walkable tile within radiusFlash steps. initSkill builds the
 * no-diagonal target area and a blinking purple marker tile. showRollOver moves that marker to the
 * hovered tile, and use teleports the caster to the marker's tile, so the marker must have been
 * placed before a click. After the move, the team's field of view is refreshed for player allies
 * and the skill unselects itself with a 0.3-second delay.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutDash : Skill
{
    /// <summary>
    /// Tiles the caster may dash to. focus recentres it on the current tile each time the skill is
    /// selected.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
	public TileArea tpArea = null;

	/// <summary>
	/// Hover marker. Its tileCoord is the destination read by use.
	/// </summary>
	[NonSerialized]
	[DoNotSerialize]
	protected HexaBG rollOver;

	/// <summary>
	/// Range of the dash area, also shown in the description.
	/// </summary>
	[NonSerialized]
    [DoNotSerialize]
	public int radiusFlash = 2;
	
	//======================================================================================
	public SkillScoutDash()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		nbPACost = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

    //======================================================================================
    public override void initSkill()
    {
        // The touch colour is set before base.initSkill.
        rollOverTouchColor = new Color(0.9f, 0.2f, 0.66f, 1.0f);
        tpArea = new TileArea();
        tpArea.startTile = character.tileCoord;
        tpArea.algo = TileArea.Algo.NoDiagonals;
		tpArea.walkable = TileArea.Walkable.Both;
        tpArea.returnStart = false;
        tpArea.areaRange = radiusFlash;
        
		base.initSkill();

		// The marker is created once per init under the UI layer and drawn at socle depth, so it
		// sits at tile level among UI elements.
		GameObject go = GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG) as GameObject;
		rollOver = go.GetComponent<HexaBG>();
		go.transform.parent = Singleton<UILayer>.Instance.transform;
		rollOver.initSprite();
		rollOver.setType(HexaBG.Type.SelectPurple);
		rollOver.overrideZPos = BattleConfig.zSocle;
    }

	//======================================================================================
	public override void selected()
	{
		focus();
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
    public override void getNotification()
    {
        UINotification.add(TextManager.GetText("skill_info_choose_tile"), -1f);
    }

    //======================================================================================
    public override bool focus()
	{
        // Only the start tile is reset here; the range keeps the radiusFlash set in initSkill.
        tpArea.reset();
        tpArea.startTile = character.tileCoord;
        tpArea.refresh();
        return true;
	}

	//======================================================================================
	public override bool isAllowedUpdate(Vector3 dest)
	{
		// A tile is accepted only if it passes three checks: it is in the team's field of view, it
		// is walkable, and it is in the dash area. For example, a walkable tile two steps away but
		// hidden by fog is refused.
		if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest)) return false;
		if(!TileUtils.isWalkable(dest)) return false;

		foreach (TileAreaNode n in tpArea.allowedTiles)
		{
			if(dest == n.position)
			{
				return true;
			}
		}

		return false;
	}

	//======================================================================================
    public override void showRollOver(Vector3 tile)
    {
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
		// Switches to the using state before teleporting, so showUI draws nothing while the dash
		// resolves.
		if(!base.onClick(dest)) return false;

        Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);

        use();
		return true;
	}

	//======================================================================================
	public override bool use()
	{
		// Smoke appears at both the destination marker and the starting position before the move.
		if(!base.use()) return false;
		new HexaFX(HexaFX.Type.SmokePuff, rollOver.transform.position, null);
		new HexaFX(HexaFX.Type.SmokePuff, character.transform.position, null);
		character.teleport(rollOver.tileCoord);

		// The field-of-view refresh runs only for units allied with the player's team.
		if(character.team.isAlly(Singleton<UnitsManager>.Instance.playerTeam))
		{
			character.team.updateFOV(true, true);
		}

        // The skill is unselected after a 0.3-second delay rather than at once.
        Singleton<SkillManager>.Instance.unselectSkill(0.3f);
        return true;
	}

	//======================================================================================
	public override bool showUI()
	{
		if(!base.showUI()) return false;

		// Applies the same tests as isAllowedUpdate plus the map-limit check, so drawn tiles match
		// clickable ones. Nothing is drawn outside the UnitSkillSelected state.
		int count = 0;
		foreach (TileAreaNode n in tpArea.allowedTiles)
		{
			if(TileUtils.isOutOfLimit(n.position)) continue;
			if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, n.position)) continue;
			if(!TileUtils.isWalkable(n.position)) continue;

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

        // Hides the whole highlight pool, whatever count showUI reached.
        for (int i = 0; i < Singleton<Library>.Instance.prefabsAttack.Length; i++)
		{
		    Singleton<Library>.Instance.prefabsAttack[i].hide();
		}

		return true;
	}

	//======================================================================================
	public override string getDescription()
	{
        // radiusFlash fills the description's placeholder.
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { radiusFlash });
    }
}
