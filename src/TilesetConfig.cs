/*
 * Holds the tiles of one map theme and the rules for choosing and placing them. Subclasses fill
 * tileNames in Awake; pickVariantColour searches those groups, and for names it cannot match it
 * asks the NEIGHBOORS tileset. paintTile uses Perlin noise and heat to choose between the generic
 * (GROUND) and graphic (DECO) prefab lists. placeBuilding picks a cell next to the tileset start,
 * and paintBuilding draws the building there and then decorates the cells around it. During a
 * battle, getBattleTiles counts in battleTilesID how many times each tile ID has been used, so
 * clearBattleTilesID should run before each new battle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utils.Collections;

// Base class for Tileset
//  - Sum up behaviors
public class TilesetConfig : MonoBehaviour {

    // ENVIRONMENT
    public float heat = 1f;
	
    // We store every BattleTile ID already seen
    public Dictionary<string, int> battleTilesID = new Dictionary<string, int>();

    // LANDS
    public string[][] tileNames;

    /// <summary>
    /// This is the chance, out of 100, that getAlternativeTile returns false and keeps the first
    /// tile.
    /// </summary>
    public int percentFirstTile = 60;

    public int fieldOfViewMin;
    public int fieldOfViewMaxDay = 3 ;
    public int fieldOfViewMaxNight = 2;

    //Generic tiles
    public List<GameObject> tilesGeneric = new List<GameObject>();
    //Graphic tiles ( Road, monsters, options)
    public List<GameObject> tilesGraphics = new List<GameObject>();

    //Road
    public GameObject road = null;

	public TilesetConfig() {
	}

    /// <summary>
    /// Replaces the dictionary, so each tile's nbMaxInBattle limit starts again from zero.
    /// </summary>
    public void clearBattleTilesID() {
        this.battleTilesID = new Dictionary<string, int>();
    }

    // Get Sprite prefab by ID
    public GameObject getSpriteByTILEID(string tileID) {
        // Generic tiles are searched before graphic tiles, and the first sprite whose tileID
        // matches is returned, so a duplicate ID in tilesGraphics is never reached; returns null
        // when nothing matches.
        foreach (GameObject go in this.tilesGeneric) {
            HexaSprite hSprite = go.GetComponent<HexaSprite>();
            if (hSprite.tileID == tileID)
                return go;
        }

        foreach (GameObject go in this.tilesGraphics) {
            HexaSprite hSprite = go.GetComponent<HexaSprite>();
            if (hSprite.tileID == tileID)
                return go;
        }
        return null;
    }

    public List<GameObject> getTiles(TileLibrary.TILESTATE tilestate) {
        switch(tilestate) {
            // Returns the list itself, so callers that change it change this config's list.
            case TileLibrary.TILESTATE.GROUND : return this.tilesGeneric;
            case TileLibrary.TILESTATE.DECO : return this.tilesGraphics;
            default: return null;
        }
    }

    // Get a random tileID by battleTileType
    public string getBattleTiles(TileStore.BattleTileType type) {
        // TILES = Index of Tiles where We should Pick 
        List<GameObject> TILES = new List<GameObject>();
        TILES.AddRange(this.tilesGeneric);
        TILES.AddRange(this.tilesGraphics);
        // Foreach TILES,
        //  - Save (while we explore) every BattleTileType found in ALLOWED_INDEX
        List<string> ALLOWED_INDEX = new List<string>();
        foreach (GameObject go in TILES) {
            HexaSprite hSprite = go.GetComponent<HexaSprite>();
            string ID = go.GetComponent<HexaSprite>().tileID;
            // A tile can have a max of 'nbMaxInBattle' tiles
            if (hSprite.nbMaxInBattle != -1 
                && this.battleTilesID.ContainsKey(ID) 
                && this.battleTilesID[ID] >= hSprite.nbMaxInBattle)
                continue;

            if (type == hSprite.battleTileType)
                ALLOWED_INDEX.Add(ID);
        }

        // Returns an empty string when no tile of this type is left, and the counts stay
        // unchanged.
        if (ALLOWED_INDEX.Count == 0) return string.Empty;

        // a tileID in ALLOWED_INDEX is Randomly selected
        string tileID = ALLOWED_INDEX[RandomConfig.Range(0, ALLOWED_INDEX.Count)];

        // The pick is counted here, so later calls respect nbMaxInBattle. For example, a tile with
        // a limit of 2 that has already been picked twice is filtered out above.
        if (this.battleTilesID.ContainsKey(tileID)) {
            ++this.battleTilesID[tileID];
        } else {
            this.battleTilesID[tileID] = 1;
        }

        return tileID;
    }
    public bool getAlternativeTile() {
        if (RandomConfig.Range(0, 100) < this.percentFirstTile)
            return false;
        return true;
    }
    public string pickVariantColour(string name, HexaTile tile) {
        for(int i=0 ; i < tileNames.Length ; i++)
        {
            string[] tileLand = tileNames[i];
            for(int j=0 ; j < tileLand.Length ; j++)
            {
                string landName = tileLand[j];
                // Names are compared without their last character, so "dark_grass_2" matches the
                // group holding "dark_grass_1". Both names must be non-empty. The first group that
                // matches decides the result.
                if (landName.Remove(landName.Length-1) == name.Remove(name.Length-1))
                    return TilesetStore.GetInstance().getLandIndex(name, tile, tileLand);
            }
        }
        // Names that this tileset cannot match are passed to the NEIGHBOORS tileset. That tileset
        // has no groups, so it returns the name unchanged, which ends the chain.
        if (!(this is TilesetNeighboors)) {
            TilesetConfig Tileset = TilesetLibrary.GetInstance().getTileset(TilesetLibrary.TILESET.NEIGHBOORS);
            return Tileset.pickVariantColour(name, tile);
        }

        return name;
    }
    // Add tile to our tileNames variable
    protected void addName(int row, int start, int end, string prefix){
        // For example, start 1, end 3 and prefix "grass_" give "grass_1", "grass_2" and "grass_3".
        // The tileNames array must already have room for the row.
        int length = end - start + 1;
        this.tileNames[row] = new string[length];
        int index = 0;
        for (int i = start; i <= end; i++) {
            this.tileNames[row][index] = prefix + i;
            ++index;
        }
    }

    public virtual void updateTilesInBorder(HexaTileset tileset) {
    }
    /* ENVIRONMENT GRAPHIC
        paintTile 
            Noise to pick GROUND or DECO tile.
            - HEAT is the threshold above which the DECO is picked.
        placeBuilding
            Search where the event could be placed
            - TopRight if there is no event there.
            - Left otherwise.
        paintBuilding
    */
    public virtual void paintTile(HexaTileset tileset, Vector3 position, int dist)
    {
        // Offsetting by the tileset position before scaling keeps the noise continuous across
        // neighbouring tilesets.
        float tempX = (tileset.offset.x + position.x) * WorldConfig.scale;
        float tempY = (tileset.offset.y + position.y) * WorldConfig.scale;
        // PERLIN NOISE
        float noise = Mathf.PerlinNoise(tempX, tempY);
        // Round top 2 digit
        noise = Mathf.Round(noise * 100f) / 100f;

        // Prevent 1.00x
        noise = (noise > 1f)? 1f : noise;

        // Pick tile
        TileLibrary.TILESTATE tilestate;
        // Noise is capped at 1, so with the default heat of 1 this is never true and every tile is
        // GROUND. A lower heat, such as 0.6, makes a noise of 0.61 or more become DECO.
        if (noise > this.heat) {
            tilestate = TileLibrary.TILESTATE.DECO;
        } else {
            tilestate = TileLibrary.TILESTATE.GROUND;
        }

        TileStore.GetInstance().createTile(position, tileset, tilestate, dist);
    }

    public virtual void placeBuilding(HexaTileset tileset, EventBuilding hEvent)
    {
        HexaTile hTile = TileStore.GetInstance().getHexaTileByCoords(tileset.startPos);

        List<HexaTile> hTiles = new List<HexaTile>();
        Array neighboors = Enum.GetValues(typeof(HexaTool.neighboorPos));

        HexaTile ht = HexaTool.getNeighboorHexaTile(EventLibrary.getBuildingPreferedPosition(hEvent.getBuilding()), hTile);
        foreach (HexaTool.neighboorPos pos in neighboors) {
            ht = HexaTool.getNeighboorHexaTile(pos, hTile);
            if (ht == null)
                continue;
            HexaEvent event_ = EventStore.GetInstance().getEvent(ht.position);
            
            // The list holds at most one tile: the empty TopRight neighbour, or the neighbour that
            // already holds this event. The second case replaces the first and ends the search.
            if (event_ == null && pos == HexaTool.neighboorPos.TopRight) {
                hTiles.Add(ht);
            }

            if (event_ == hEvent) {
                hTiles.Clear();
                hTiles.Add(ht);
                break;
            }
        }

        if (hTiles.Count > 0) {
            this.paintBuilding(tileset, hTiles[RandomConfig.Range(0, hTiles.Count)].position, hEvent);
        } else {
            // Fallback on the left
            ht = HexaTool.getNeighboorHexaTile(HexaTool.neighboorPos.Left, hTile);
            // If there is no Left neighbour either, the building is not painted.
            if (ht == null)
                return;
            this.paintBuilding(tileset, ht.position, hEvent);
        }
    }

    public virtual void placeHidden(HexaTileset tileset, EventHidden hEvent)
    {
        HexaTile hTile = TileStore.GetInstance().getHexaTileByCoords(tileset.startPos);
        TileStore.GetInstance().createTileHidden(hTile.position, tileset);
    }

    public virtual void paintBuilding(HexaTileset tileset, Vector3 position, EventBuilding hEvent)
    {
        // Add Building
        HexaTile PaintedTile = TileStore.GetInstance().createTileBuilding(position, tileset, hEvent.getBuilding());
        // The building is created first, because the neighbour decoration below works from the
        // returned tile.
        tileset.buildings.Add(PaintedTile.position);
        // Clear the map
        TileStore.GetInstance().map[(int)position.x, (int)position.y] = 0;

        // Event Neighboor
        updateBuildingNeighboors(tileset, hEvent.getBuilding(), PaintedTile);
    }

    /// <summary>
    /// Each free neighbour gets an independent random choice from the tiles available for the
    /// building, so repeats are possible. Road cells and cells holding an event are kept as they
    /// are.
    /// </summary>
    public void updateBuildingNeighboors(HexaTileset tileset, EventLibrary.BUILDING building, HexaTile tileBuilding) {
        List<GameObject> tilesAvailable = Singleton<EventNeighboorLibrary>.Instance.getAvailableTiles(building);
        // Buildings with no neighbour tiles leave their surroundings untouched.
        if (tilesAvailable == null || tilesAvailable.Count == 0)
            return;

        Array positions = Enum.GetValues(typeof(HexaTool.neighboorPos));
        foreach (HexaTool.neighboorPos position in positions) {
            
            if (tilesAvailable.Count == 0) return;

            HexaTile neighboor = HexaTool.getNeighboorHexaTile(position, tileBuilding);
            if (neighboor == null)
                continue;
            // Do not override (road and EVENTS)
            if (!neighboor.isRoad() && !EventStore.GetInstance().hasEvent(neighboor.position)) {
                int indexR = RandomConfig.Range(0, tilesAvailable.Count);
                // Pick a tile
                string tileID = tilesAvailable[indexR].GetComponent<HexaSprite>().tileID;
                TileStore.GetInstance().createTileNeighboor(neighboor.position, tileset, tileID);
            }
        }
    }
}
