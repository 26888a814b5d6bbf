/*
 * Places a dazzle trap on a tile next to the caster. A preview trap and a one-step launch area are
 * built in initSkill. selected recentres the area and highlights the tiles that pass
 * isAllowedUpdate, and hovering moves the preview trap onto the hovered tile. Clicking the
 * preview's tile calls use, which creates a new trap there, registers it with FightManager, hides
 * the preview and unselects. The skill has no point cost and no cooldown, and can be used up to 30
 * times per turn.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillScoutDazzleTrap : Skill
{
	/// <summary>
	/// Preview trap shown under the cursor. Its tileCoord is where use places the real trap.
	/// </summary>
	[NonSerialized]
	[DoNotSerialize]
	public HexaTrap rollOverTrap = null;

    /// <summary>
    /// Tiles one step from the caster where a trap may be thrown.
    /// </summary>
    [NonSerialized]
    [DoNotSerialize]
    public TileArea areaLaunch;

	//======================================================================================
	public SkillScoutDazzleTrap()
	{
		isSkill = true;
		
		// No cooldown, no point cost and up to 30 uses per turn.
		nbTurnCouldown = 0;
		nbMaxUseTurn = 30;
		nbPACost = 0;

		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	//======================================================================================
	public override void initSkill()
    {
        base.initSkill();

        rollOverTrap = createTrap();

        areaLaunch = new TileArea();
        areaLaunch.startTile = character.tileCoord;
        areaLaunch.algo = TileArea.Algo.NoDiagonals;
        // The walkable mode is WalkableCharacterNotObstacle, a different setting from the other
        // scout areas.
        areaLaunch.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;
        areaLaunch.areaRange = 1;
        areaLaunch.returnStart = false;
	}

	//======================================================================================
	public HexaTrap createTrap()
	{
		// Builds a trap under the battle layer, owned by the caster. It is a dazzle trap with
		// durability 1 that does not immobilise and is not limited to enemies. Both the preview
		// and each placed trap come from here.
		GameObject go = GameObject.Instantiate(Singleton<Library>.Instance.prefabSkillScoutTrapDazzle) as GameObject;
		HexaTrap t = go.GetComponent<HexaTrap>();
		go.transform.parent = Singleton<BattleLayer>.Instance.transform;
		t.initSprite();
		t.show();

        t.character = character;
        t.currentType = HexaTrap.TYPE.DAZZLE;
		t.immobilise = false;
		t.durability = 1;
        t.onlyEnemies = false;

        return t;
	}

	//======================================================================================
	public override void selected()
	{
		base.focus();
        base.start();
		base.selected();

        // The area is recentred after the base selection calls and before showUI, because showUI
        // tests each allowed tile through isAllowedUpdate.
        areaLaunch.reset();
        areaLaunch.startTile = character.tileCoord;
        areaLaunch.refresh();

        showUI();
	}

	//======================================================================================
	public override void unselected()
	{
        hideUI();

		base.unselected();
		// The preview is hidden on unselect so it does not stay on the board.
		rollOverTrap.hide();
        base.end();
	}

    //======================================================================================
    public override void getNotification()
    {
        UINotification.add(TextManager.GetText("skill_info_choose_tile"), -1f);
    }

    //======================================================================================
    public override bool isAllowedUpdate(Vector3 dest)
	{
		// A tile is accepted only if it is in the team's field of view, walkable, free of any
		// existing trap, and within the one-step area.
		if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest)) return false;

        if (!TileUtils.isWalkable(dest)) return false;

        if (Singleton<FightManager>.Instance.getTrap(dest) != null) return false;

        foreach (TileAreaNode n in areaLaunch.allowedTiles)
        {
            if (n.position == dest)
            {
                return true;
            }
        }

        return false;
	}

    //======================================================================================
    public override void showRollOver(Vector3 tile)
    {
        // Hovering the caster's own tile leaves the preview where it already was.
        if (tile == areaLaunch.startTile) return;

        rollOverTrap.show();
        rollOverTrap.teleport(tile);
    }

    //======================================================================================
    public override bool onClick(Vector3 dest)
    {
        if (!base.onClick(dest)) return false;

        // A click only places a trap when it lands on the preview's tile. Otherwise nothing is
        // placed, though the method still returns true once the base check passes.
        if (rollOverTrap.tileCoord == dest)
        {
            Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);

            use();
        }
        return true;
    }

	//======================================================================================
	public override bool use()
	{
		if(!base.use()) return false;

        // A new trap is created for each use. The preview object is kept and reused.
        HexaTrap t = createTrap();
        t.teleport(rollOverTrap.tileCoord);
        Singleton<FightManager>.Instance.addTrap(t);

		rollOverTrap.hide();

        Singleton<SkillManager>.Instance.unselectSkill(0.3f);

		return true;
	}

	//======================================================================================
	public override bool showUI()
	{
		if(!base.showUI()) return false;

		int count = 0;
		foreach (TileAreaNode n in areaLaunch.allowedTiles)
		{
            // Because this reuses isAllowedUpdate, the highlighted tiles are exactly the clickable
            // ones. Unlike the other skills, drawing here does not depend on the battle state.
            if (!isAllowedUpdate(n.position)) continue;

            Singleton<Library>.Instance.prefabsAttack[count].setType(HexaBG.Type.Buff);
            Singleton<Library>.Instance.prefabsAttack[count].teleport(n.position);

			Singleton<Library>.Instance.prefabsAttack[count].show();
			count++;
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
	public override string getDescription()
	{
		// The description text takes no values.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {  });
    }
}
