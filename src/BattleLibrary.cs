/*
 * Builds and tears down the hex battle board. init creates a pool of 180 colliders once.
 * startBattle has GameManager show the battle and then run initBattle, which reads the current
 * BattleParams, places one pooled collider and one tile sprite per map cell that is not OutOfMap,
 * and records each sprite in a grid. endBattle has GameManager dismiss the battle and then run
 * endBattleCallback, which hides the sprites, parks the colliders at the origin and resets the
 * pool counter so the next battle reuses the same colliders. getHexaSprite reads that grid by
 * battle-map coordinates.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleLibrary : Singleton<BattleLibrary> 
{
    /// <summary>
    /// Pool filled by init; a battle takes colliders from it in order, starting at
    /// colliderLibraryCounter.
    /// </summary>
    private List<HexaCollider> collidersLibrary = new List<HexaCollider>();
    /// <summary>
    /// Index of the next unused collider in collidersLibrary; initBattle advances it and
    /// endBattleCallback sets it back to 0.
    /// </summary>
    private int colliderLibraryCounter = 0;
    /// <summary>
    /// Colliders placed for the current battle, so endBattleCallback can move them back to the
    /// origin.
    /// </summary>
    private List<HexaCollider> colliders = new List<HexaCollider>();
    private List<Vector3> battleTiles = new List<Vector3>();

    /// <summary>
    /// Same shape as the battle map and indexed by battle coordinates, not offset world
    /// coordinates; cells that are holes or out of map stay null.
    /// </summary>
    private HexaSprite[,] sprites;

    public void init()
    {
        collidersLibrary = new List<HexaCollider>();
        colliderLibraryCounter = 0;
        GameConfig.DebugLog("Begin generate collider : "+Time.realtimeSinceStartup);
		// A single hColliderBattle instance is created under the WorldBattleMap object, at the
		// prefab's own position.
		GameObject tempt = Instantiate(TileStore.GetInstance().hColliderBattle) as GameObject;
		tempt.transform.parent = GameObject.FindGameObjectWithTag("WorldBattleMap").transform;
		tempt.transform.position = TileStore.GetInstance().hColliderBattle.transform.position;
        // The pool size sets a limit: a battle map can have at most 180 cells that are not
        // OutOfMap, because initBattle takes one collider per such cell.
        for (int i = 0; i < 180; i++)
        {
			GameObject temp = Instantiate(TileStore.GetInstance().hcollider, Vector3.zero, Quaternion.identity) as GameObject;
			temp.transform.parent = GameObject.FindGameObjectWithTag("WorldBattleMap").transform;
            temp.transform.localPosition = Vector3.zero;
			// Only z is changed, to BattleConfig.zCollider, so every pooled collider sits on the
			// collider layer before it is used.
			temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y, BattleConfig.zCollider);
            
            HexaCollider hCollider = temp.GetComponent<HexaCollider>();
            
            this.collidersLibrary.Add(hCollider);
        }
        GameConfig.DebugLog("End generate collider : " + Time.realtimeSinceStartup);
    }

    public void startBattle()
    {
		// initBattle runs as the callback of showBattle, so the board is built only after
		// GameManager has started showing the battle.
		UnitySingletonPersistent<GameManager>.Instance.showBattle(()=>initBattle());
    }

    // Use HexaBattle to pass BattleParam
    public void initBattle()
    {
		Singleton<UIWindowManager>.Instance.clean (UIWindowManager.WORLDUI_WINDOWS.EVENT);
        // Get battle param
        BattleParams battleParams = WorldMapState.GetInstance().currentBattle;

        // If no battle was queued on the world map, a default LANDFIELD Fight battle from
        // BattleConfig is used.
        if (battleParams == null)
        {
			battleParams = Singleton<BattleConfig>.Instance.getBattle(TilesetLibrary.TILESET.LANDFIELD,BattleConfig.TYPE.Fight);
        }

        battleParams.offsetMapPosition = battleParams.map.getOffsetMapPosition();
        battleParams.offsetMap = battleParams.map.getOffsetMap();

        this.battleTiles = new List<Vector3>();

        // The resolved params, now with their offsets, are stored back so the rest of this method
        // and later code read the same object from WorldMapState.
        WorldMapState.GetInstance().currentBattle = battleParams;

        // Get Tileset
        TilesetConfig tileset = TilesetLibrary.GetInstance().getTileset(battleParams.tileset);
        tileset.clearBattleTilesID();

        sprites = new HexaSprite[battleParams.map.map.GetLength(0), battleParams.map.map.GetLength(1)];

        // Get possible battle tiles
        for (int i = 0; i < battleParams.map.map.GetLength(1); i++)
        {
			for (int y = 0; y < battleParams.map.map.GetLength(0); y++)
            {
                if (battleParams.map.map[y, i] != BattleMap.TypeTileMap.OutOfMap)
                {
                    this.battleTiles.Add(new Vector3(y, i, 0));
                }

            }
        }

        int nbBattleObj = 0;
        foreach (Vector3 battleTile in this.battleTiles)
        {
            int finalPosX = (int)battleTile.x;
            int finalPosY = (int)battleTile.y;

            // Battle coordinates are moved into world tile coordinates by offsetMap before they
            // are converted to a screen position.
            Vector3 finalPosTile = battleTile + WorldMapState.GetInstance().currentBattle.offsetMap;

			// When the offset row is odd, even rows of the result shift right by one to keep the
			// hex stagger. Example: offsetMap (3,1), battle tile (2,1) gives (5,2); 1 is odd and 2
			// is even, so x becomes 6.
			if(WorldMapState.GetInstance().currentBattle.offsetMap.y%2 == 1 && finalPosTile.y%2==0)
            {
				finalPosTile.x += 1;
            }

            Vector3 finalPositionViewPort = HexaTransform.tileToViewPort(finalPosTile);
            
            // Collider
            HexaCollider eventCollider = this.collidersLibrary[this.colliderLibraryCounter];

            eventCollider.transform.position = finalPositionViewPort;
            eventCollider.transform.position = new Vector3(eventCollider.transform.position.x, eventCollider.transform.position.y, BattleConfig.zCollider);
            eventCollider.tileCoord = battleTile;

            this.colliders.Add(eventCollider);
            this.colliderLibraryCounter++;

            // Holes keep their collider but get no tile sprite and are not counted in nbBattleObj.
            if (WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] == BattleMap.TypeTileMap.Hole)
            {
                continue;
            }

            TileStore.BattleTileType type = TileStore.BattleTileType.Walkable;
            // Coordinates outside the map array fall back to Obstacle.
            if (finalPosX >= 0 && finalPosY >= 0 && finalPosX < WorldMapState.GetInstance().currentBattle.map.map.GetLength(0) && finalPosY < WorldMapState.GetInstance().currentBattle.map.map.GetLength(1))
            {


                if (WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] == BattleMap.TypeTileMap.Walkable)
                {
                    type = TileStore.BattleTileType.Walkable;
                }
                if (WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] == BattleMap.TypeTileMap.Obstacle)
                {
                    type = TileStore.BattleTileType.Obstacle;
                }
                if (WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] == BattleMap.TypeTileMap.OutOfMap)
                {
                    type = TileStore.BattleTileType.Obstacle;
                }

                // Indoor maps get walls on the bottom three rows. Each later check overrides the
                // type set by an earlier one. Each wall cell is also written into the map as
                // Obstacle, so later reads of the map treat it as blocked.
                if (WorldMapState.GetInstance().currentBattle.map.isInside == true)
                {
                    int maxX = WorldMapState.GetInstance().currentBattle.map.sizeX;
                    int maxY = WorldMapState.GetInstance().currentBattle.map.sizeY;

                    if (finalPosY == maxY - 1) // bot
                    {
                        WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] = BattleMap.TypeTileMap.Obstacle;
                        type = TileStore.BattleTileType.Wall;
                    }
                    // Example with sizeX 8 and sizeY 6: (1,5) first matches the bottom-row check
                    // as Wall, and this check then turns it into WallAngleLeft; (6,5) becomes
                    // WallAngleRight in the next check.
                    if (finalPosX == 1 && finalPosY == maxY - 1) // bot left
                    {
                        WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] = BattleMap.TypeTileMap.Obstacle;
                        type = TileStore.BattleTileType.WallAngleLeft;
                    }
                    if (finalPosX == maxX - 2 && finalPosY == maxY - 1) // bot right
                    {
                        WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] = BattleMap.TypeTileMap.Obstacle;
                        type = TileStore.BattleTileType.WallAngleRight;
                    }

                    // With sizeY 6, cells (0,3) and (0,4) become WallLeft. On the right, (7,3) and
                    // (6,4) become WallRight, because the lower row is one column further in.
                    if (finalPosX == 0 && finalPosY == maxY - 3 || finalPosX == 0 && finalPosY == maxY - 2) // left
                    {
                        WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] = BattleMap.TypeTileMap.Obstacle;
                        type = TileStore.BattleTileType.WallLeft;
                    }
                    if (finalPosX == maxX-1 && finalPosY == maxY - 3 || finalPosX == maxX-2 && finalPosY == maxY - 2) // right
                    {
                        WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] = BattleMap.TypeTileMap.Obstacle;
                        type = TileStore.BattleTileType.WallRight;
                    }
                }                
            }
            else
            {
                type = TileStore.BattleTileType.Obstacle;
            }

            HexaTile hTile = new HexaTile(finalPosTile);
            // TileStore picks the tile's visuals from the battle tileset and the chosen
            // BattleTileType.
            hTile = TileStore.GetInstance().updateBattleTile(hTile, WorldMapState.GetInstance().currentBattle.tileset, type);

            // Load asset
            Vector3 pos = finalPositionViewPort;

            GameObject prefabObj = hTile.GetPrefab();

            GameObject generateTile = Instantiate(prefabObj, pos, Quaternion.identity) as GameObject;
			generateTile.transform.parent = GameObject.FindGameObjectWithTag("WorldBattleMap").transform;
            HexaSprite hSprite = generateTile.GetComponent<HexaSprite>();

            // A prefab flagged isDeco marks its cell as Deco in the battle map. This runs after
            // the type was chosen, so it overrides Walkable or Obstacle.
            if (hSprite.isDeco == true)
            {
                WorldMapState.GetInstance().currentBattle.map.map[finalPosX, finalPosY] = BattleMap.TypeTileMap.Deco;
            }

			hSprite.isInBattle = true;
            hSprite = hTile.CreateStandalonePrefab(hSprite);
            hSprite.containerScroll.gameObject.SetActive(false);
            hSprite.addSocle();
            hSprite.batch();
			// z is BattleConfig.zGround plus the ground's own world y, so tiles at different
			// heights get different depths.
			hSprite.containerGround.transform.position = new Vector3( hSprite.containerGround.transform.position.x, hSprite.containerGround.transform.position.y, BattleConfig.zGround + hSprite.containerGround.transform.position.y);

			// The scroll container is placed on the ground container's adjusted position,
			// including its z, which was computed on the line above.
			hSprite.containerScroll.transform.position = new Vector3( hSprite.containerGround.transform.position.x, hSprite.containerGround.transform.position.y, BattleConfig.zGround + hSprite.containerGround.transform.position.y);

			hSprite.display(true);

            sprites[finalPosX, finalPosY] = hSprite;
            nbBattleObj++;
        }

        // Only the entries that produced a sprite are counted in nbBattleObj, and that many
        // entries are removed from the front of the list.
        this.battleTiles.RemoveRange(0, nbBattleObj);

        // The state switches to Battle only after every tile is placed, and then GameManager hides
        // its battle transition.
        WorldMapState.GetInstance().changeState(WorldMapState.State.Battle);
		UnitySingletonPersistent<GameManager>.Instance.hideBattle();
    }
    
    public void endBattle()
    {
		// endBattleCallback runs as the callback of dismissBattle.
		UnitySingletonPersistent<GameManager>.Instance.dismissBattle(()=>endBattleCallback());
    }
    
   
    public void endBattleCallback()
    {
		// Hides and destroys sprites, and parks colliders at the origin, so the collider
		// pool can be reused by resetting the counter.
		for (int i = 0; i < sprites.GetLength(0); i++)
		{
			for (int y = 0; y < sprites.GetLength(1); y++)
			{
                if (sprites[i,y] != null)
                {
                    sprites[i, y].hide(true);
                }
            }
		}

        // Moving the used colliders to the origin takes them off the board. Together with the
        // counter reset below, this lets the next initBattle take them from index 0 again.
        foreach(HexaCollider collider in this.colliders)
        {
            collider.transform.position = Vector3.zero;
        }

        Singleton<Battle>.Instance.hide();
        UnitySingletonPersistent<BattleUI>.Instance.hide();
        this.colliders = new List<HexaCollider>();
        this.battleTiles = new List<Vector3>();
        this.colliderLibraryCounter = 0;

        WorldMapState.GetInstance().changeState(WorldMapState.State.BattleEnded);

		UnitySingletonPersistent<GameManager>.Instance.hideBattle();

        
    }

    public HexaSprite getHexaSprite(Vector3 coords)
    {
        // Out-of-range coordinates return null. Inside the grid the floats are truncated, so (2.7,
        // 1) reads sprites[2,1]. Cells with no sprite also return null.
        if(coords.x < 0 || coords.y < 0 || coords.x >= sprites.GetLength(0) || coords.y >= sprites.GetLength(1)) { return null; }
        return sprites[(int)coords.x, (int)coords.y];
    }


}
