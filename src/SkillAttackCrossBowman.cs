/*
 * Gives a ranged attack a practically unlimited sight range and a blind zone of radius minRange
 * around where the shot starts. getFOV computes that zone into exceptedTiles when scanning fov, or
 * into exceptedTilesAux when scanning fovAux, then runs the sight scan. hasTarget, the UI and the
 * area methods run getFOV and skip tiles in the matching list. isAllowedAttack and showUI instead
 * read fov.visibles from an earlier scan. getAttackData shares both lists with the character's own
 * skill attack.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillAttackCrossBowman : SkillAttack
{
    #region VARIABLES
    
    /// <summary>
    /// Tiles within minRange of the character's position, rebuilt on every getFOV(fov); the list is
    /// replaced, never appended to.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    public List<Vector3> exceptedTiles = new List<Vector3>();
    
    /// <summary>
    /// Dead-zone tiles for scans from an arbitrary tile through fovAux, used by getNodeAttack,
    /// getTargets and showTargets.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    public List<Vector3> exceptedTilesAux = new List<Vector3>();

    #endregion
    
    #region CONSTRUCTORS

    public SkillAttackCrossBowman()
    {
    }
    
    public override void initSkill()
    {
        exceptedTiles = new List<Vector3>();
        exceptedTilesAux = new List<Vector3>();
        
        base.initSkill();

        // 10000 works as "no practical limit"; getFOV sets the range again before every scan.
        fov.range = 10000;
        fovAux.range = 10000;
    }

    public override void beginTurn()
    {
        base.beginTurn();
    }

    public override void endTurn()
    {
        base.endTurn();
    }

    public override void getAttackData()
    {
        base.getAttackData();
        
        // The cast throws if the character's skillAttack is another type. Sharing the lists means
        // both objects read the same dead zones.
        SkillAttackCrossBowman attack = (SkillAttackCrossBowman)character.skillAttack;
        exceptedTiles = attack.exceptedTiles;
        exceptedTilesAux = attack.exceptedTilesAux;
    }

	public override void selected()
	{
        // start() runs before base.selected, and end() after base.unselected, so the skill's setup
        // frames the base logic.
        start();

        base.selected();
	}

	public override void unselected()
	{
		base.unselected();

        end();
	}

	#endregion
	
	#region FOV
	
    public override void getFOV(HexaFOV fov_)
    {
        // The dead zone is a no-diagonal walk of minRange steps. For example, with minRange 2,
        // every tile reachable in two steps from fov_.start is excluded.
        TileArea area = new TileArea();
        area.startTile = fov_.start;
        area.areaRange = minRange;
        area.algo = TileArea.Algo.NoDiagonals;
        area.walkable = TileArea.Walkable.Both;
        area.refresh();
        
        List<Vector3> tiles = new List<Vector3>();
        foreach (TileAreaNode node in area.allowedTiles)
        {
            tiles.Add(node.position);
        }
        
        // The list to fill is chosen by comparing references, so only the fovAux instance writes
        // exceptedTilesAux.
        if (fov_ == fovAux)
        {
            exceptedTilesAux = tiles;
        }
        else
        {
            exceptedTiles = tiles;
        }
        
        fov_.range = 10000;
        // Characters do not block the sight line with this obstacle mode.
        fov_.obstacle = HexaFOV.OBSTACLE.NotWalkableNotCharacter;
        
		fov_.getFOV();
	}

	#endregion

    #region ACTIONS

	public override bool hasTarget()
	{
		// The scan is rebuilt from the character's current tile, so this also refreshes
		// exceptedTiles and fov.visibles for later isAllowedAttack calls.
		fov.reset();
		fov.start = character.tileCoord;
		getFOV(fov);
        
		foreach (HexaFOVNode node in fov.visibles)
		{
		    if (exceptedTiles.Contains(node.position))
		    {
		        continue;
		    }
		    
		    HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
            
			if (target == null)
			{
				continue;
			}

			if (!target.isTargetable())
			{
				continue;
			}

            // Allies count as targets only when friendlyFire is on.
            if (character.team.isAlly(target.team) && !friendlyFire) {
				continue;
			}
			
			// Returns on the first qualifying unit, without checking any others.
			return true;
		}
		
	    return false;

    }
    
    public override bool isAllowedAttack(Vector3 tile)
    {
        // Uses fov.visibles from the last scan and does not rescan, so a stale scan gives stale
        // answers.
        foreach (HexaFOVNode node in fov.visibles)
		{
            if (tile == node.position)
            {
                if (exceptedTiles.Contains(tile))
                {
                    return false;
                }
                
                // The tile must also be in the team's shared vision, not just in this skill's line
                // of sight.
                if (!UnitsManager.Instance.isInFOV(character.team, tile))
                {
                    return false;
                }

                if (isRange() && !fov.isInFOV(tile))
                {
                    return false;
                }

                HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);

                if (target != null)
                {
                    // A tile holding an ally while friendly fire is off, or holding no unit, falls
                    // through to the final false.
                    if (!character.team.isAlly(target.team)
                     || friendlyFire)
                    {
                        if (!target.isTargetable())
                        {
                            return false;
                        }
                        
                        return true;
                    }
                }
            }
		}
	    
        return false;
    }
    
    #endregion

    #region UI

	public override bool showUI()
	{
	    // When the base refuses to show the UI, no targets are highlighted.
	    if (!base.showUI())
	    {
	        return false;
	    }
	    
        if (showFOVTargets())
        {
            foreach (HexaFOVNode node in fov.visibles)
            {
                // Each visible tile is filtered through isAllowedAttack, so dead-zone tiles and
                // invalid units get no highlight.
                if (showTargetUI()
                 && isAllowedAttack(node.position))
                {
                    HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);

                    if (target != null)
                    {
                        if (!character.team.isAlly(target.team)
                         || friendlyFire)
                        {
                            if (target.isTargetable())
                            {
                                refreshUItarget(target, character.tileCoord, HexaUIUnitSocle.Style.Attackable);
                            }
                        }
                    }
                }
            }
        }
        
        return true;
    }
    
    public virtual bool showFOVTargets()
    {
        return true;
    }
    #endregion
    
	#region AREATILE
	
    /// <summary>
    /// Builds the attack area seen from a given tile, leaving out that tile's own dead zone.
    /// </summary>
    public override List<TileAreaNode> getNodeAttack(Vector3 tile)
    {
        // The obstacle mode is taken from the character's skillFOV before the scan runs.
        fovAux.obstacle = character.skillFOV.getAlgo();
        fovAux.start = tile;
        
		getFOV(fovAux);

        List<TileAreaNode> area = new List<TileAreaNode>();
        foreach (HexaFOVNode node in fovAux.visibles)
        {
            if (exceptedTilesAux.Contains(node.position))
            {
                continue;
            }
            
            TileAreaNode tileNode = new TileAreaNode(node.position);
            area.Add(tileNode);
        }

        return area;
    }

    public override List<HexaBattleUnit> getTargets(Vector3 startTile)
    {
        fovAux.obstacle = character.skillFOV.getAlgo();
        fovAux.start = startTile;
        
		getFOV(fovAux);
        
        List<HexaBattleUnit> targets = new List<HexaBattleUnit>();
        foreach (HexaFOVNode node in fovAux.visibles)
        {
            if (exceptedTilesAux.Contains(node.position))
            {
                continue;
            }
            
            HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
            
			if (target == null || (character.team.isAlly(target.team) && !friendlyFire))
			{
				continue;
			}

			if (!target.isTargetable())
			{
				continue;
			}

			targets.Add(target);
		}
		
	    // Returns null rather than an empty list when nothing qualifies, so callers must check for
	    // null.
	    if (targets.Count == 0)
	    {
	        return null;
	    }
	    
	    return targets;
    }
    
    public override void showTargets(Vector3 startTile)
    {
        fovAux.obstacle = character.skillFOV.getAlgo();
        fovAux.start = startTile;
        
        getFOV(fovAux);
		// First pass: every living unit that could be attacked is drawn in the disabled style,
		// whatever its position.
		foreach (HexaBattleUnit target in UnitsManager.getCharactersNotDead())
		{
			if (character.team.isAlly(target.team) && !friendlyFire)
			{
				continue;
			}

 			if (!target.isTargetable())
			{
				continue;
			}

 			refreshUItarget(target, startTile, HexaUIUnitSocle.Style.Disable);
		}

        // Second pass: units visible from startTile and outside its dead zone are redrawn as
        // attackable, on top of the first pass.
        foreach (HexaFOVNode node in fovAux.visibles)
        {
            if (exceptedTilesAux.Contains(node.position))
            {
                continue;
            }
            
            HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
            
			if (target == null || (character.team.isAlly(target.team) && !friendlyFire))
			{
				continue;
			}

			if (!target.isTargetable())
			{
				continue;
			}

			refreshUItarget(target, startTile, HexaUIUnitSocle.Style.Attackable);
		}
    }

    #endregion
	
    #region DESCRIPTION

	public override string getDescription()
	{
        // mode 0
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID, 0));
	}
    
	public override string getIcon()
	{
        // mode 0
        return SkillLibrary.getIcon(skillID, 0);
	}
	#endregion
}
