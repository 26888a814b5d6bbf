/*
 * Owns the battle's teams and units. It spawns units at battle start, keeps the active unit, and
 * answers unit queries for the rest of the battle. The static queries walk Instance.listUnits. The
 * list-returning ones among them return null instead of an empty list, while the instance
 * getCharactersNotDead(team, type) returns an empty list. load prepares prefabs. init then builds
 * each unit, places the groups A to D of every team, and only after all spawns turns units toward
 * an enemy and starts their skills. Changing the active unit through setActiveUnit moves
 * BattleState to SelectUnit, and setState on SelectUnit clears hasDeath.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UnitsManager:Singleton<UnitsManager>
{
    public Team playerTeam;
	public List<Team> teams = new List<Team>();
    /// <summary>
    /// Source of every unit query. Most queries call getCharacter() on each entry without a null
    /// check, so every entry needs a character once init has run.
    /// </summary>
    public List<Unit> listUnits = new List<Unit>();
    public HexaBattleUnit activeUnit;
    [NonSerialized]
    public bool hasDeath = false;
    /// <summary>
    /// Sum of nbXPGive over units whose team has no control, computed in init.
    /// </summary>
    public int XPBattle = 0;
    
    /// <summary>
    /// Resets each character before the lists are dropped, while the old units are still reachable.
    /// </summary>
    public void reset()
    {
        foreach (Unit unit in listUnits)
        {
            if(unit.getCharacter() != null)
                unit.getCharacter().reset();
        }
        
        teams = new List<Team>();
        playerTeam = null;
        listUnits = new List<Unit>();
        activeUnit = null;
        hasDeath = false;
    }	

    public void load() {
        listUnits.RemoveNull();
        foreach (Unit unit in listUnits)
            unit.loadPrefab();
    }
    
	/// <summary>
	/// initPrefab runs first because the XP count and spawning read getCharacter(). Facing and
	/// skill start-up wait until every team is placed, so nearest-enemy lookups see final
	/// positions.
	/// </summary>
	public void init()
	{
        this.XPBattle = 0;
        foreach (Unit unit in listUnits)
        {
            unit.initPrefab ();
            if(!unit.getCharacter().team.hasControl)
                this.XPBattle += unit.setup.nbXPGive;
        }
		foreach (Team team in teams)
        {
		    spawnUnits (listUnits, team.name, Team.Group.A);
		    spawnUnits (listUnits, team.name, Team.Group.B);
		    spawnUnits (listUnits, team.name, Team.Group.C);
		    spawnUnits (listUnits, team.name, Team.Group.D);
		}

        foreach (Unit unit in listUnits)
        {
            // Uses targetable enemies only. A unit with none keeps its direction.
            HexaBattleUnit enemyTeam =  getNearEnemy(unit.getCharacter());
            if(enemyTeam != null)
            {
                HexaConfig.direction direction = TileUtils.getDirection(unit.getCharacter().tileCoord, enemyTeam.tileCoord);
                unit.getCharacter().changeDirection(direction);
            }
            unit.getCharacter().initSpawn();
            unit.getCharacter().skillMove.initSpawn();
            unit.getCharacter().skillAttack.initSpawn();
            unit.getCharacter().skillFOV.initSpawn();
            if(unit.getCharacter().skillGuard != null)
                unit.getCharacter().skillGuard.initSpawn();
            if(unit.getCharacter().skillVigilance != null)
                unit.getCharacter().skillVigilance.initSpawn();
            if(unit.getCharacter().skillOpportunity != null)
                unit.getCharacter().skillOpportunity.initSpawn();
            foreach(Skill skill in unit.getCharacter().skills)
            {
                // Skills at level 0 are not started.
                if(skill.skillLevel != 0)
                    skill.initSpawn();
            }
            foreach(Skill skill in unit.getCharacter().specialSkills)
            {
                if(skill.skillLevel != 0)
                    skill.initSpawn();
            }
        }
	}

	/// <summary>
	/// Picking the current unit again does nothing and changes no state. Passing null deselects the
	/// current unit and still moves to SelectUnit.
	/// </summary>
	public void setActiveUnit(HexaBattleUnit unit)
	{
		if(activeUnit == unit)
			return;

		if(activeUnit != null)
            activeUnit.unSelect();
		activeUnit = unit;
		if(activeUnit != null)
            activeUnit.select();
        BattleState.Instance.changeState(BattleState.State.SelectUnit);
    }

    public void setState(BattleState.State state)
    {
        if(state == BattleState.State.SelectUnit)
            hasDeath = false;
        if(activeUnit != null)
            activeUnit.setState(state);
        // A state whose integer value is 0 also refreshes the player team's FOV and the enemy
        // display.
        if((int) state == 0)
        {
            playerTeam.initFOV();
            updateFOVEnemy();
        }

    }

	/// <summary>
	/// Gathers the distinct tiles of every spawn for this team and group and shuffles them. Each
	/// matching unit is then placed on a free tile, and that tile is removed from the pool.
	/// </summary>
	private void spawnUnits(List<Unit> units, Team.Name teamName, Team.Group group)
	{
        List<HexaSpawn> spawns = BattleData.Instance.getSpawns(teamName, group);
        List<Vector3> tiles = new List<Vector3>();     
		foreach(HexaSpawn spawn in spawns)
		{
            foreach (Vector3 tile in spawn.spawnTiles)
                if(!tiles.Contains(tile))
                    tiles.Add(tile);
		}
		
        if(tiles.Count == 0)
            return;

        tiles.Shuffle();
        List<Unit> removing = new List<Unit>();
		for (int i = 0; i < units.Count; i++)
		{            
            HexaBattleUnit character = units[i].getCharacter();
            if(character.team.name != teamName)
                continue;
            if(character.group != group)
                continue;
            // Units left without a tile are removed from listUnits only after the loop, so the
            // indexed loop over units is not changed while it runs.
            if(tiles.Count == 0)
            {
                removing.Add(units[i]);
                continue;
            }
            Vector3 tile = tiles[0];
            // The last free tile in the shuffled order wins, and tiles[0] is used when all are
            // occupied. With [t1 occupied, t2 free, t3 free], t3 is chosen.
            foreach(Vector3 t in tiles)
            {
                if(UnitsManager.getCharacterAtTile(t) != null)
                    continue;
                else
                    tile = t;
            }
                character.teleport(tile);
                tiles.Remove(tile);
		}
        foreach(Unit unit in removing)
            listUnits.Remove(unit);
	}

	/// <summary>
	/// Frees the dead unit's tile for walking, deletes its element in BattleData and tells the UI.
	/// </summary>
	public void unitDead(HexaBattleUnit isoUnit)
	{		     
        this.hasDeath = true;
		isoUnit.walkable = true;
		BattleData.Instance.deleteElement(isoUnit.tileCoord);
        BattleUI.Instance.unitDead(isoUnit);
	}

    /// <summary>
    /// Returns the character only when that exact Unit is in listUnits, and null otherwise.
    /// </summary>
    public static HexaBattleUnit getCharacter(Unit unitSearch)
    {
        foreach (Unit unit in UnitsManager.Instance.listUnits)
        {
            if (unit == unitSearch)
                return unit.getCharacter();
        }
        return null;
    }

    /// <summary>
    /// Returns null, not an empty list, when the team has no units, so callers must check for null.
    /// </summary>
    public static List<HexaBattleUnit> getCharacters(Team team)
    {
        List<HexaBattleUnit> characters = new List<HexaBattleUnit>();
        foreach (Unit unit in UnitsManager.Instance.listUnits)
        {
            if (unit.getCharacter().team == team)
                characters.Add(unit.getCharacter());
        }
        if (characters.Count == 0)
            return null;
        return characters;
    }
    
    /// <summary>
    /// Compares with Vector3 ==, which in Unity allows tiny float differences. Dead units are
    /// included, and null is returned when nothing matches.
    /// </summary>
    public static List<HexaBattleUnit> getCharacterAtTile(Vector3 tile)
    {
        List<HexaBattleUnit> characters = new List<HexaBattleUnit>();
        foreach (Unit unit in UnitsManager.Instance.listUnits)
        {
            if (unit.getCharacter().tileCoord == tile)
                characters.Add(unit.getCharacter());
        }
        if (characters.Count == 0)
            return null;
        return characters;
    }

    /// <summary>
    /// Returns the first living unit on the tile in listUnits order.
    /// </summary>
    public static HexaBattleUnit getCharacterAtTileNotDead(Vector3 tile)
    {
		List<HexaBattleUnit> characters = getCharacterAtTile (tile);
		if (characters == null)
			return null;
		foreach (HexaBattleUnit character in characters)
		{
			if (character != null && !character.isDead)
				return character;
		}
		return null;
    }
    
    public static List<HexaBattleUnit> getCharactersNotDead()
    {
        List<HexaBattleUnit> characters = new List<HexaBattleUnit>();
        foreach (Unit unit in UnitsManager.Instance.listUnits)
        {
            if (unit.getCharacter().isDead)
                continue;
            characters.Add(unit.getCharacter());
        }
        if (characters.Count == 0)
            return null;
        return characters;
    }
    
    public static List<HexaBattleUnit> getCharactersNotDead(Team team)
    {
        List<HexaBattleUnit> characters = new List<HexaBattleUnit>();
        foreach (Unit unit in UnitsManager.Instance.listUnits)
        {
            if (unit.getCharacter().isDead)
                continue;
            if (unit.getCharacter().team == team)
                characters.Add(unit.getCharacter());
        }
        if (characters.Count == 0)
            return null;
        return characters;
    }

    /// <summary>
    /// Never returns null; an empty result is an empty list. Any Team.Type outside the four cases
    /// accepts every living unit.
    /// </summary>
    public List<HexaBattleUnit> getCharactersNotDead(Team team, Team.Type teamType)
    {
        List<HexaBattleUnit> characters = new List<HexaBattleUnit>();
        foreach (Unit unit in listUnits)
        {
            HexaBattleUnit character = unit.getCharacter();
            if (character.isDead)
                continue;
            switch (teamType)
            {
                case Team.Type.Ally :
                    if (!character.team.isAlly(team))
                        continue;
                    break;
                case Team.Type.Neutral :
                    if (!character.team.isNeutral(team))
                        continue;
                    break;
                case Team.Type.Enemy :
                    if (!character.team.isEnemy(team))
                        continue;
                    break;
                case Team.Type.NeutralAndEnemy :
                    if (!character.team.isNeutral(team) && !character.team.isEnemy(team))
                        continue;
                    break;
                default:
                    break;
            }
            characters.Add(character);
        }
        return characters;
    }

    public HexaBattleUnit getNearEnemy(HexaBattleUnit character)
    {
        return getNearEnemy(character, false);
    }

    /// <summary>
    /// Uses straight-line distance between tile coordinates, not path length. Because the test is a
    /// strict less-than, an equally near enemy later in listUnits does not replace the first.
    /// Returns null when there is no candidate. forceTargeatable true also allows untargetable
    /// enemies.
    /// </summary>
    public HexaBattleUnit getNearEnemy(HexaBattleUnit character, bool forceTargeatable)
    {
        HexaBattleUnit enemy = null;
        float distance = 30031988f;
        List<HexaBattleUnit> enemies = null;
        enemies = UnitsManager.Instance.getCharactersNotDead(character.team, Team.Type.Enemy);

        foreach (HexaBattleUnit enemyTeam in enemies)
        {
            if(!forceTargeatable && !enemyTeam.isTargetable())
                continue;
            float distanceTemp = Vector3.Distance(character.tileCoord, enemyTeam.tileCoord);
            if(distanceTemp < distance)
            {
                enemy = enemyTeam;
                distance = distanceTemp;
            }
        }
        return enemy;
    }

    /// <summary>
    /// Searches the tiles reachable within 13 steps without diagonals and takes the first living,
    /// non-allied unit in the order allowedTiles lists them. That can include neutral units, unlike
    /// getNearEnemy. When none is found, it falls back to the straight-line nearest enemy.
    /// </summary>
    public HexaBattleUnit getNearEnemyWithPath(HexaBattleUnit character, bool forceTargeatable)
	{
        HexaBattleUnit enemy = null;

		TileArea area = new TileArea();
        area.algo = TileArea.Algo.NoDiagonals;
        area.startTile = character.tileCoord;
        area.areaRange = 13;
		area.walkable = TileArea.Walkable.BothOnlyCharacter;
		area.refresh ();
		foreach (TileAreaNode node in area.allowedTiles) {
			HexaBattleUnit am = UnitsManager.getCharacterAtTileNotDead(node.position);
            if(am == null)
                continue;
			if(!forceTargeatable && !am.isTargetable())
				continue;
            if (character.team.isAlly(am.team))
				continue;
            enemy = am;
			break;
		}
        if(enemy == null)
            enemy = getNearEnemy(character, forceTargeatable);

		return enemy;
	}

    public void showAllStats()
    {
        foreach(HexaBattleUnit isoUnit in UnitsManager.getCharactersNotDead())
        {
            isoUnit.uiUnit.showStats();
        }
    }

    public void showPlayerStats()
    {
        foreach(HexaBattleUnit isoUnit in UnitsManager.getCharactersNotDead(playerTeam))
        {
            isoUnit.uiUnit.showStats();
        }
    }

    public void hideAllStats()
    {
        foreach(HexaBattleUnit isoUnit in UnitsManager.getCharactersNotDead())
        {
            isoUnit.uiUnit.hideStats();
        }
    }

    /// <summary>
    /// Hides every exclamation first, so afterwards only the units in the list show one.
    /// </summary>
    public void showExclamation(List<HexaBattleUnit> units)
    {
        foreach (Unit unit in listUnits)
        {
            unit.getCharacter().uiUnit.hideExclamation();
            if(units.Contains(unit.getCharacter()))
                unit.getCharacter().uiUnit.showExclamation();
        }
    }

    /// <summary>
    /// Also stops each unit's bump arrow.
    /// </summary>
    public void hideExclamation()
    {
        foreach (Unit unit in listUnits)
        {
            unit.getCharacter().uiUnit.hideExclamation();
            unit.getCharacter().uiSocle.stopBumpArrow();
        }
    }

    public void updateFOV()
    {
        this.updateFOV(false);
    }

    public void updateFOV(bool instant)
    {
        playerTeam.updateFOV(instant, true);
    }

    /// <summary>
    /// Returns early when needFOV() is true. Otherwise it shows every living unit of each team
    /// without control.
    /// </summary>
    public void updateFOVEnemy()
    {
        if(Battle.Instance.needFOV())
            return;
        foreach(Team team in teams)
        {
            if(!team.hasControl)
            {
                List<HexaBattleUnit> toShow = getCharactersNotDead(team);
                if(toShow != null)
                {
                    foreach(HexaBattleUnit hexaBattleUnit in toShow)
                        hexaBattleUnit.show();
                }
            }
        }
    }

    public bool isInFOVPlayer(Vector3 tile)
    {
        return UnitsManager.Instance.playerTeam.isInFOV(tile);
    }

    /// <summary>
    /// For a team without control every tile counts as visible. In TurnManager.clickOn this means
    /// units of such teams always pass the FOV check.
    /// </summary>
    public bool isInFOV(Team team, Vector3 tile)
    {
        if(!team.hasControl)
            return true;
        return team.isInFOV(tile);
    }

}
