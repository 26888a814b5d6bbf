/*
 * Carries out a taunt that pulls nearby enemy units toward the caster. The skill keeps a
 * no-diagonal tile area of radius tauntRadius centred on the caster; isAllowedUpdate, onClick and
 * showUI all read that area's allowedTiles. When use runs, endAnimation gathers the enemies
 * standing in the area into listUnits. moveUnit then pulls them one at a time: each forced move
 * gets moveUnit as its completion callback, so the next pull starts only when the previous one
 * ends. When the list is empty, endTaunt refreshes the field of view and unselects the skill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

[Serializable]
public class SkillPaladinTaunt : Skill
{
	/// <summary>
	/// Area of tiles around the caster, rebuilt from the current tile by focus. Every targeting,
	/// drawing and pulling step reads its allowedTiles, so it must be refreshed before those steps
	/// run.
	/// </summary>
	[NonSerialized]
	[DoNotSerialize]
    public TileArea algoTaunt = null;
	/// <summary>
	/// Radius of the taunt area in tiles. It is also the value inserted into the skill description.
	/// </summary>
	public int tauntRadius = 3;

	/// <summary>
	/// Queue of enemies still waiting to be pulled. endAnimation fills it and moveUnit takes
	/// entries from the front, so pulls follow the order of allowedTiles.
	/// </summary>
	[NonSerialized]
	[DoNotSerialize]
	public List<HexaBattleUnit> listUnits = new List<HexaBattleUnit>();

	//======================================================================================
	public SkillPaladinTaunt()
	{
		// Cooldown of 2 turns, at most one use per turn, and no direct fight with a target.
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = false;
	}

	//======================================================================================
    public override void initSkill()
    {
        base.initSkill();
        algoTaunt = new TileArea();
        // The start tile set here is only the tile at init time; focus overwrites it with the
        // caster's current tile before each use.
        algoTaunt.startTile = character.tileCoord;
        algoTaunt.algo = TileArea.Algo.NoDiagonals;
        algoTaunt.walkable = TileArea.Walkable.Both;
        algoTaunt.areaRange = tauntRadius;
    }
    
    //======================================================================================
	public override void selected()
	{
		// showUI draws from algoTaunt.allowedTiles as they stood after the last refresh.
		base.focus();
        showUI();
        base.start();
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
        // The area is reset first, then given its start tile and radius, and refresh runs last.
        // The refresh must come after the start tile is set, or the area would be computed around
        // the old position.
        algoTaunt.reset();
        algoTaunt.startTile = character.tileCoord;
        algoTaunt.areaRange = tauntRadius;
        algoTaunt.refresh();
        return true;
	}

	//======================================================================================
	public override bool isAllowedUpdate(Vector3 dest)
	{
		foreach (TileAreaNode n in algoTaunt.allowedTiles)
		{
			// Nodes at range 1 are never valid targets here. onClick and showUI apply the same
			// filter, but endAnimation does not, so enemies on range-1 nodes are still pulled.
			if(n.range == 1) continue;
			
            if(dest == n.position)
		    {
                return true;
		    }
		}

		return false;
	}

	//======================================================================================
	public override bool onClick(Vector3 dest)
	{
		// After the base check, the clicked tile plays no further part. The whole area is scanned,
		// and use fires as soon as any living non-allied unit stands on a node beyond range 1. If
		// no such unit is found, the method returns false and nothing happens.
		if (!base.onClick(dest)) return false;

        foreach (TileAreaNode n in algoTaunt.allowedTiles)
        {
			if(n.range == 1) continue;
			
			HexaBattleUnit hero = UnitsManager.getCharacterAtTileNotDead(n.position);
            if (hero != null)
			{
				if (!character.team.isAlly(hero.team))
				{
                    use();
                    return true;
				}
			}
        }
        return false;
	}

	//======================================================================================
	public override bool use()
	{
		// If the base use refuses, the method returns false before any sound, state change or
		// pulling happens.
		if(!base.use()) return false;

		hideUI();

        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_theogal_taunt", base.character.gameObject);

        // Switching to UnitSkillUsing means showUI, which only draws in UnitSkillSelected, draws
        // nothing while the units are being pulled.
        Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
        // The voice effect is created only when the caster's tile is in the player's field of
        // view. The effect object is not kept.
        if(Singleton<UnitsManager>.Instance.isInFOVPlayer(character.tileCoord))
        {
            HexaFX tauntFx = new HexaFX(HexaFX.Type.Voice, character.transform.position);
        }
        endAnimation();

		return true;
	}

    /// <summary>
    /// Rebuilds the pull queue from every node in the area, including range-1 nodes. It keeps only
    /// living non-allied units whose checkMove passes, then starts the first pull.
    /// </summary>
    public void endAnimation()
    {
        listUnits.Clear();

        foreach (TileAreaNode n in algoTaunt.allowedTiles)
        {
            HexaBattleUnit hero = UnitsManager.getCharacterAtTileNotDead(n.position);
            if (hero != null)
            {
                if (!character.team.isAlly(hero.team))
                {
                    if(hero.checkMove())
                        listUnits.Add(hero);
                }
            }
        }
     
        moveUnit();
    }

    public void moveUnit()
    {
        // End of the chain: no enemies are left to move, so the taunt finishes.
        if (listUnits.Count == 0)
        {
            endTaunt();
            return;
        }

        // Takes the next enemy from the front of the queue before computing its destination.
        HexaBattleUnit hero = listUnits[0];
        listUnits.RemoveAt(0);
        // Candidate destinations are tiles of the taunt area that are walkable and not occupied by
        // a living unit. Each keeps its range from the caster.
        List<TileAreaNode> allowedEmptyTile = new List<TileAreaNode>();

        foreach (TileAreaNode n in algoTaunt.allowedTiles)
        {
            if (!TileUtils.isWalkable(n.position)) continue;
            if (UnitsManager.getCharacterAtTileNotDead(n.position) != null) continue;

            allowedEmptyTile.Add(n);
        }

        // Tiles the pulled unit itself can reach within 3 steps, without diagonals. The final tile
        // must lie both in this area and among the empty taunt tiles.
        TileArea moveArea = new TileArea();
        moveArea.algo = TileArea.Algo.NoDiagonals;
        moveArea.walkable = TileArea.Walkable.BothOnlyCharacter;
        moveArea.areaRange = 3;
        moveArea.startTile = hero.tileCoord;
        moveArea.refresh();


        // If no tile qualifies, finalTile stays on the unit's own tile. The value 80 acts as a
        // range larger than any real one, and the large distance acts the same way for distance.
        Vector3 finalTile = hero.tileCoord;
        int rangeTile = 80;
        float distTile = 10000000.0f;

        foreach (TileAreaNode n in moveArea.allowedTiles)
        {
            bool found = false;
            int testRange = 80;
            foreach (TileAreaNode nMove in allowedEmptyTile)
            {
                if (n.position == nMove.position)
                {
                    testRange = nMove.range;
                    found = true;
                    break;
                }
            }

            if (!found) continue;

            float testDist = TileUtils.getDistance(hero.tileCoord, n.position);

            // The lowest taunt range wins, which means the tile nearest the caster. Ties go to the
            // tile nearest the unit, and because the test is <=, the later of two equal ties wins.
            // Example: A (range 2, distance 1), B (range 2, distance 3) and C (range 3, distance
            // 1) give A.
            if (testRange < rangeTile || (testRange == rangeTile && testDist <= distTile))
            {
                rangeTile = testRange;
                distTile = testDist;
                finalTile = n.position;
            }
        }

        // If the forced move does not start, moveUnit is called directly so the rest of the queue
        // is still handled.
        if (!hero.moveForced(moveArea.getPath(finalTile), moveUnit, 0.1f))
            moveUnit();
    }

    public void endTaunt()
    {
        // The field of view is refreshed after all units have moved, then the skill is unselected.
        Singleton<UnitsManager>.Instance.updateFOV(true);
        Singleton<SkillManager>.Instance.unselectSkill();
    }

    //======================================================================================
	public override bool showUI()
	{
		if(!base.showUI()) return false;

        // count indexes the shared pool of highlight sprites, taking one sprite per drawn tile.
        int count = 0;
        foreach (TileAreaNode n in algoTaunt.allowedTiles)
        {
			if(n.range == 1) continue;
			if(TileUtils.isOutOfLimit(n.position)) continue;
			
            // Tiles are drawn and enemies marked only while the skill is selected. In any other
            // battle state, the method just returns true.
            if (Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected)
            {
				HexaBattleUnit hero = UnitsManager.getCharacterAtTileNotDead(n.position);
				if(hero != null)
				{
				    if (!character.team.isAlly(hero.team))
                    {
                        hero.uiSocle.display(HexaUIUnitSocle.Style.Attackable);
                    }
				}
                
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

		// Hides the whole sprite pool, not only the sprites showUI used. It then resets the socle
		// of every living non-allied unit.
		for (int i = 0; i < Singleton<Library>.Instance.prefabsAttack.Length; i++)
		{
		    Singleton<Library>.Instance.prefabsAttack[i].hide();
		}

        foreach (HexaBattleUnit hero in UnitsManager.getCharactersNotDead())
        {
            if (character.team.isAlly(hero.team)) continue;
            hero.uiSocle.reset(false);
        }

		return true;
	}

	//======================================================================================
	public override string getDescription()
	{
		// tauntRadius fills the description's placeholder.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { tauntRadius });
	}
}
