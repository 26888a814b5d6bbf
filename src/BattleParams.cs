/*
 * Builds the setup for one battle and then passes it to the battle singletons. create must run
 * first. It clears earlier state and puts each Army unit whose lifeCurrent is not zero on a
 * controlled Blue team. It then builds a BattleMap from tileset and hEvent's difficulty, and for a
 * Fight adds a Red team of enemies with its victory rule. hEvent must be set before create,
 * because its difficulty and battleUnitGroup are read there. loadSettings then gives the same
 * teams and unit list objects to UnitsManager and TurnManager, so those singletons share these
 * lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BattleParams
{
    public bool allTileset;
    public List<TilesetLibrary.TILESET> tilesets = new List<TilesetLibrary.TILESET>();
    public TilesetLibrary.TILESET tileset;
    public List<BattleConfig.TYPE> types = new List<BattleConfig.TYPE>();
    public BattleConfig.TYPE type;
    public List<Team> teams = new List<Team>();
    public Team playerTeam;
    public List<Unit> listUnits = new List<Unit>();
    public List<Unit> playerGroup = new List<Unit>();
    public List<Unit> enemyGroup = new List<Unit>();
    public BattleVictory victory;
    public BattleMap map;
    public Vector3 offsetMap;
    public Vector3 offsetMapPosition;
    public HexaEvent hEvent;
    public Battle.BattleWinState winState;
    public UnitGroupArchetype group;

    /// <summary>
    /// Clears teams, units and groups so that calling create again does not duplicate entries; map
    /// and victory are not cleared here but are replaced later.
    /// </summary>
    protected void reset()
    {
        teams.Clear();
        playerTeam = null;
        listUnits.Clear();
        playerGroup.Clear();
        enemyGroup.Clear();
    }

    protected void initPlayer()
    {
        playerTeam = new Team();
        playerTeam.hasControl = true;
        playerTeam.name = Team.Name.Blue;
        // The player team is registered while teams is empty, so no unknowns are recorded for it
        // yet.
        addTeam(playerTeam);
        foreach (Unit character in Army.GetInstance().units)
        {
            // A unit whose lifeCurrent is zero is left out of the battle entirely.
            if (character.lifeCurrent == 0) continue;
            character.team = playerTeam;
            playerGroup.Add(character);
            addUnit(character);
        }
    }

    public void create()
    {
        reset();
        initPlayer();

        type = BattleConfig.TYPE.Fight;

        map = new BattleMap();
        map.tileset = tileset;
        map.isInside = false;
        // Only these four interior tilesets mark the map as inside; every other tileset leaves
        // isInside false.
        if (tileset == TilesetLibrary.TILESET.INTERIOR || tileset == TilesetLibrary.TILESET.CAVERN_INTERIOR || tileset == TilesetLibrary.TILESET.CASTLE_INTERIOR || tileset == TilesetLibrary.TILESET.TOWER_INTERIOR)
            map.isInside = true;
        map.difficulty = hEvent.difficulty;

        // The archetype chosen for this difficulty decides the map type and, through
        // getEnemyUnits, the enemies.
        group = hEvent.battleUnitGroup.getGroup(hEvent.difficulty);

        map.currentType = group.getMapType();
        
        map.initMap();

        switch (type)
        {
            case BattleConfig.TYPE.Fight:
                createFight();
                break;
        }
    }

    public void createMap()
    {
        map.createMap();
    }

    protected virtual void createFight()
    {
        Team team2 = new Team();
        team2.name = Team.Name.Red;
        addTeam(team2);
        // Hostility is set in both directions, because addTeam only records each team as unknown
        // to the other.
        playerTeam.enemyWith(team2, true);
        team2.enemyWith(playerTeam, true);

        if (hEvent != null) 
        {
			// A non-empty fightUnits list takes precedence; only units drawn from the group
			// archetype are assigned Team.Group.A.
			if (hEvent.fightUnits != null && hEvent.fightUnits.Count > 0) 
            {
				foreach (Unit unit in hEvent.fightUnits) 
                {
					unit.team = team2;
					enemyGroup.Add(unit);
					addUnit(unit);
				}
			} 
            else 
            {
				List<Unit> units = getEnemyUnits();
				foreach (Unit unit in units) 
                {
					unit.team = team2;
					unit.group = Team.Group.A;
					enemyGroup.Add(unit);
					addUnit(unit);
				}
			}
		} 
        else 
        {
            GameConfig.DebugLog("NO BATTLE");
        }
        // The victory rule is tied to the Red team even when hEvent is null and no enemies were
        // added.
        BattleVictoryFight victoryFight = new BattleVictoryFight();
        victoryFight.addTeam(team2);
        victory = victoryFight;
    }

    public List<Unit> getEnemyUnits()
    {
		List<Unit> units = new List<Unit>();

		// Copying into a new list means a null group result comes back as an empty list.
		List<Unit> group2 = group.getUnits();
		if (group2 != null) 
        {
			units.AddRange(group2);
		}

		return units;
    }

    public void addPlayerUnit(Unit unit)
    {
		// Unlike the units added in initPlayer, a unit added here does not join playerGroup.
		unit.team = playerTeam;
		addUnit(unit);
    }

    public void addUnit(Unit unit)
    {
		listUnits.Add(unit);
    }

    protected void addTeam(Team newTeam)
    {
        // Every existing team and the new one list each other as unknown, so with three teams each
        // team holds two unknowns.
        foreach (Team team in teams)
        {
            team.unknowns.Add(newTeam);
            newTeam.unknowns.Add(team);
        }
        teams.Add(newTeam);
    }

    public bool killEnemy()
    {
        // Returns false only when no enemies remain; otherwise it drops a random enemy from both
        // enemyGroup and listUnits.
        if (enemyGroup.Count == 0) return false;
        Unit character = enemyGroup[RandomConfig.Range(0, enemyGroup.Count)];
        enemyGroup.Remove(character);
        listUnits.Remove(character);
        return true;
    }

    public int nbEnemies()
    {
        return enemyGroup.Count;
    }

	/// <summary>
	/// Collects each distinct unit type across enemyGroup, so only enemy units are counted.
	/// </summary>
	public List<BattleConfig.UnitType> enemyTypes()
	{
		List<BattleConfig.UnitType> types = new List<BattleConfig.UnitType>();
		foreach (Unit unit in enemyGroup) 
        {
            if (!types.Contains(unit.type)) types.Add(unit.type);
        }
		return types;
	}

    public void loadSettings()
    {
        Singleton<Battle>.Instance.battleParams = this;

        // Each null check leaves the matching singleton value unchanged, while victory is assigned
        // even when it is null.
        if (teams != null) Singleton<UnitsManager>.Instance.teams = teams;
        if (playerTeam != null) Singleton<UnitsManager>.Instance.playerTeam = playerTeam;
        if (listUnits != null) Singleton<UnitsManager>.Instance.listUnits = listUnits;
        if (map != null) 
        {
            Singleton<BattleData>.Instance.mapWalkable = map.map;
            Singleton<BattleData>.Instance.spawns = map.spawns;
            Singleton<BattleData>.Instance.offsetMap = offsetMap;
            Singleton<BattleData>.Instance.offsetMapPosition = offsetMapPosition;
        }
        if (teams != null) Singleton<TurnManager>.Instance.teams = teams;
        Singleton<BattleState>.Instance.victory = victory;
    }
}
