/*
 * Describes one team's spawn zone. checkSettings gathers the walkable tiles within radius of
 * position into spawnTiles and caps the unit limits to that count. getSpawnTiles then picks random
 * tiles from that list. checkSettings must run first, since the other methods read only
 * spawnTiles.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaSpawn
{    
    public Vector3 position;
    public Team.Name teamName = Team.Name.Red;

    public bool spawnMustBeUsed = false;
    public int radius = 0;
    /// <summary>
    /// Upper limit on the units this zone places; checkSettings lowers it to the number of walkable
    /// tiles.
    /// </summary>
    public int nbUnitMax = 7;
    public int nbUnitMin = 0;
    public Team.Group group;
    public BattleConfig.SpawnUnitType unitType = BattleConfig.SpawnUnitType.Both;
    public List<Vector3> spawnTiles = new List<Vector3>();
    public HexaSpawn(Vector3 coords, Team.Name team)
    {
        position = coords;
        teamName = team;
    }

    public HexaSpawn(Vector3 coords, Team.Name team, int _radius)
    {
        position = coords;
        teamName = team;
        radius = _radius;
    }


    public HexaSpawn(Vector3 coords, Team.Name team, int _radius, BattleConfig.SpawnUnitType type)
    {
        position = coords;
        teamName = team;
        radius = _radius;
        unitType = type;
    }

    public HexaSpawn(Vector3 coords, Team.Name team, Team.Group _group, int _radius, BattleConfig.SpawnUnitType type)
    {
        position = coords;
        teamName = team;
        radius = _radius;
        unitType = type;
        group = _group;
    }

    public void checkSettings()
    {
        int nb = 0;
        HexaTileArea area = new HexaTileArea();
        area.returnStart = true;
        area.areaRange = radius;
        area.startPos = position;
        // Tiles are not checked against the map bounds here; the walkability test below filters
        // them.
        area.checkInMap = false;
        area.refresh();
        foreach (HexaTileAreaNode node in area.allowedTiles)
        {

            if (!TileUtils.isWalkable(node.position))
                continue;
            nb++;
            spawnTiles.Add(node.position);
        }
        // Example: with 5 walkable tiles, nbUnitMax 7 becomes 5 and nbUnitMin 0 stays 0.
        if(nb < nbUnitMin)
            nbUnitMin = nb;
        if (nb < nbUnitMax)
            nbUnitMax = nb;
    }

    public List<Vector3> getSpawnTiles(int nbSpawn)
    {
        if (nbSpawn > nbUnitMax)
            nbSpawn = nbUnitMax;
        
        List<Vector3> spawnPos = new List<Vector3> ();
        // Shuffling spawnTiles in place gives a random pick on each call.
        spawnTiles.Shuffle();        
        int nb = 0;
        foreach (Vector3 tile in spawnTiles) {
			// Walkability is checked again because tiles may have been taken since checkSettings,
			// so fewer tiles than requested can be returned.
			if (!TileUtils.isWalkable (tile))
					continue;
			spawnPos.Add (tile);
			nb++;
			if (nb == nbSpawn)
					break;
		}
		return spawnPos;
    }

    public int getNbAvailablePlace(List<Unit> units)
    {
        int nb = 0; 
        // Counts the spawn tiles that are walkable at this moment.
        foreach (Vector3 tile in spawnTiles)
        {
            if (TileUtils.isWalkable(tile))
                nb++;
        }
        
        return nb;
    }
}
