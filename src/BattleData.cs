/*
 * Holds the shared battle state: a walkability grid indexed by tile x and y, the map sizes, and
 * lists of dynamic sprites, spawns and buildings. initData derives the sizes from the grid and
 * lets each spawn check its settings. The element and move methods rewrite grid cells from
 * TileUtils walkability, and deleteBuilding joins sprite removal, grid refresh and a field-of-view
 * update.
 */
using UnityEngine;
using System.Collections.Generic;
using static BattleMap;

public class BattleData : Singleton<BattleData> {
    [System.NonSerialized]
    public TypeTileMap[,] mapWalkable;
    public Vector3 offsetMap;
    public Vector3 offsetMapPosition;
    public Vector3 mapSize;
    public Vector3 realMapSize;

    public List<HexaBattleSprite> dynamicSprites = new List<HexaBattleSprite>();
    public List<HexaSpawn> spawns = new List<HexaSpawn>();
    public List<HexaBuilding> buildings = new List<HexaBuilding>();

    public BattleData() {
    }

    // reset ------------------ reset
    public void reset() {
        // Replaces the lists with new empty ones rather than clearing them, so a list reference
        // taken earlier keeps its old contents.
        this.dynamicSprites = new List<HexaBattleSprite>();
        this.spawns = new List<HexaSpawn>();
        this.buildings = new List<HexaBuilding>();
    }

    //Start
    void Start() {
    }

    public void initData() {
        // Sizes come from the grid's two dimensions with z left at 0; a 12 by 8 grid gives (12, 8,
        // 0).
        mapSize = new Vector3(mapWalkable.GetLength(0), mapWalkable.GetLength(1));
        realMapSize = mapSize;

        foreach (HexaSpawn spawn in this.spawns) {
            spawn.checkSettings();
        }
    }

    public void endTurn() {
        // The index advances only while the same building stays at slot i, so a building leaving
        // the list during its endTurn does not cause the next one to be skipped: with [A, B, C],
        // if A drops out, B moves into slot 0 and is handled next.
        for (int i = 0; i < this.buildings.Count; ) {
            HexaBuilding buildingI = this.buildings[i];
            this.buildings[i].endTurn();
            if (i >= this.buildings.Count)
                break;
            if (buildingI == this.buildings[i])
                i++;
        }
    }

    // spawn

    public void addSpawn(HexaSpawn spawn) {
        if (!spawns.Contains(spawn) && spawn != null)
            spawns.Add(spawn);
    }

    public List<HexaSpawn> getSpawns(Team.Name name, Team.Group _group) {
        List<HexaSpawn> listSpanwName = new List<HexaSpawn>();
        foreach (HexaSpawn hexa in spawns) {
            // Spawns whose nbUnitMax is 0 are left out; the result is a new list, empty when
            // nothing matches.
            if (hexa.teamName == name && hexa.group == _group && hexa.nbUnitMax != 0)
                listSpanwName.Add(hexa);
        }
        return listSpanwName;
    }

    // list
    public void addDynamicSprite(HexaBattleSprite sprite) {
        if (!dynamicSprites.Contains(sprite) && sprite != null)
            dynamicSprites.Add(sprite);
    }

    public void deleteDynamicSprite(HexaBattleSprite sprite) {
        if (dynamicSprites.Contains(sprite) && sprite != null)
            dynamicSprites.Remove(sprite);
    }

    // Walkable
    public void moveElement(Vector3 start, Vector3 end) {
        // Each cell takes whatever walkability TileUtils reports for it now, so both the vacated
        // and the entered tile are refreshed.
        if (TileUtils.tileIsInMap(start) && !TileUtils.isOutOfLimit(start)) {
            if (TileUtils.tileIsWalkable(start))
                mapWalkable[(int)start.x, (int)start.y] = TypeTileMap.Walkable;
            else
                mapWalkable[(int)start.x, (int)start.y] = TypeTileMap.Obstacle;
        }

        if (TileUtils.tileIsInMap(end) && !TileUtils.isOutOfLimit(end)) {
            if (TileUtils.tileIsWalkable(end))
                mapWalkable[(int)end.x, (int)end.y] = TypeTileMap.Walkable;
            else
                mapWalkable[(int)end.x, (int)end.y] = TypeTileMap.Obstacle;
        }
    }

    public void addElement(Vector3 tile) {
        if (TileUtils.tileIsInMap(tile)) {
            if (TileUtils.tileIsWalkable(tile))
                mapWalkable[(int)tile.x, (int)tile.y] = TypeTileMap.Walkable;
            else
                mapWalkable[(int)tile.x, (int)tile.y] = TypeTileMap.Obstacle;
        }
    }

    public void deleteElement(Vector3 tile) {
        if (TileUtils.tileIsInMap(tile)) {
            if (TileUtils.tileIsWalkable(tile))
                mapWalkable[(int)tile.x, (int)tile.y] = TypeTileMap.Walkable;
            else
                mapWalkable[(int)tile.x, (int)tile.y] = TypeTileMap.Obstacle;
        }
    }

    public void addBuilding(HexaBuilding building) {
        this.addDynamicSprite(building);
        this.buildings.Add(building);
    }

    public void deleteBuilding(HexaBuilding building) {
        this.deleteDynamicSprite(building);
        Singleton<BattleData>.Instance.deleteElement(building.tileCoord);
        Singleton<UnitsManager>.Instance.updateFOV();
        this.buildings.Remove(building);
    }
}
