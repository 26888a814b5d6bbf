/*
 * Holds the world's hex grid three ways: HexaTile data in hTiles, instantiated HexaSprite objects
 * in tiles, and a square byte grid that the path finder reads. initStuff (or newMap) must run
 * first, since it allocates all three arrays, the path finder and the field-of-view object. Tiles
 * enter hTiles only through the createTile overloads, which ignore positions outside WorldMap and
 * return any tile already stored there. The overload taking a tile state also picks a tileID and
 * sets the tile's map cell to 1. Sprites are built lazily from tiles, and serialize and
 * unserialize move tiles to and from string arrays in serializedTile.
 */
using UnityEngine;
using System.Collections.Generic;
using Algorithms;

public class TileStore : MonoBehaviour {
	[DoNotSerialize] public GameObject road;
	[DoNotSerialize] public GameObject hcollider;
	[DoNotSerialize] public GameObject hColliderBattle;
	[DoNotSerialize] public GameObject culling;
	[DoNotSerialize] public GameObject socle;
	[DoNotSerialize] public GameObject bag;
	/// <summary>
	/// Indexed [x, y] from tile positions; cells stay null until a createTile overload or
	/// unserialize fills them.
	/// </summary>
	[DoNotSerialize] public HexaTile[,] hTiles;//hTiles[x,y]
	[DoNotSerialize] public HexaSprite[,] tiles;//tiles[x, y]
	/// <summary>
	/// Path-finding grid whose cells start at 0 and are set to 1 by setupPathTile; it is square and
	/// can be larger than hTiles.
	/// </summary>
	[DoNotSerialize] public byte[,] map;
	/// <summary>
	/// Created only in initPathFinder, over the map array that exists at that moment; getPath needs
	/// it to have run.
	/// </summary>
	private IPathFinder pathFinder;
	[DoNotSerialize] public HexaFOV fov ;

	/// <summary>
	/// Filled by serialize and read by unserialize; serialize appends without clearing, so each
	/// call adds every tile again.
	/// </summary>
	public List<string[]> serializedTile = new List<string[]>();

	/// <summary>
	/// Searches the scene for the object tagged TileStore on every call; nothing is cached.
	/// </summary>
	public static TileStore GetInstance() {
		return  GameObject.FindGameObjectWithTag("TileStore").GetComponent<TileStore>() ;
	}

	public void serialize() {
		// A foreach over a two-dimensional array visits every cell, empty ones included, hence the
		// null check.
		foreach(HexaTile tile in hTiles) {
			if (tile == null) continue;
			string[] serializedString = tile.serialise();
			serializedTile.Add(serializedString);
		}
	}
	public void unserialize() {
		int tileStoreX = (int) WorldConfig.size.x;
		int tileStoreY = (int) WorldConfig.size.y;
		// Replaces the grid with a fresh one at the current world size, and each saved tile goes
		// back to the cell given by its position. A later entry at the same position overwrites an
		// earlier one. The map, sprites and path finder are not rebuilt here.
		hTiles = new HexaTile[tileStoreX, tileStoreY];
		foreach(string[] serializedString in serializedTile) {
			if (serializedString == null) continue;
			HexaTile tile = HexaTile.unserialize(serializedString);
			hTiles[(int)tile.position.x, (int)tile.position.y] = tile;
		}
	}

	public void newMap() {
		initStuff();
	}

	public void initStuff() {
		int tileStoreX = (int) WorldConfig.size.x;
		int tileStoreY = (int) WorldConfig.size.y;
		hTiles = new HexaTile[tileStoreX, tileStoreY];
		// Each dimension is passed through getNextPowerOf2 and the larger result is used for both
		// sides, keeping the grid square.
		int mapSize = Mathf.Max(MathUtils.getNextPowerOf2(tileStoreX), MathUtils.getNextPowerOf2(tileStoreY));
		map = new byte[mapSize,mapSize];
		// Reads map's dimensions, so it must follow the allocation above.
		resetPaths();
		// Runs after map is allocated so the finder is built over this array; a later initStuff
		// replaces both together.
		initPathFinder();
		tiles = new HexaSprite[tileStoreX, tileStoreY];
		fov = new HexaFOV();
		fov.currentArea = HexaFOV.AREA.WORLDMAP;
		fov.obstacle = HexaFOV.OBSTACLE.NotWalkable;
	}

	public void initPathFinder() {
		// Settings for a hexagonal grid with diagonal moves and a Euclidean heuristic; a search
		// stops at the SearchLimit of 2000, and both debug flags are off.
		pathFinder = new PathFinderFastTile(map);
		pathFinder.Formula = HeuristicFormula.Euclidean;
		pathFinder.Diagonals = true;
		pathFinder.Hexagonal = true;
		pathFinder.HeavyDiagonals = false;
		pathFinder.HeuristicEstimate = 1;
		pathFinder.PunishChangeDirection = false;
		pathFinder.TieBreaker = false;
		pathFinder.SearchLimit = 2000;
		pathFinder.DebugProgress = false;
		pathFinder.DebugFoundPath = false;
	}

	public void resetPaths() {
		for (int i = 0; i < map.GetLength(0); i++)
			for (int j = 0; j < map.GetLength(1); j++)
				map[i, j] = 0;
	}

	public void setupPathTile(HexaTile tile) {
		// Position components are truncated to integers before indexing the map.
		map[(int)tile.position.x, (int)tile.position.y] = 1;
	}

	public void paintTiles(bool onlyLoaded) {
		// Outer loop walks rows (y) and inner loop columns (x), so sprites are built row by row.
		for (int i = 0; i < hTiles.GetLength(1); i++) {
			for (int j = 0; j < hTiles.GetLength(0); j++) {
				HexaTile tile = hTiles[j, i];
				if (tile == null) continue;
				bool onlyOneSprite = true;
				// createSprite returns the stored sprite when the cell already has one, so
				// repainting reuses it.
				HexaSprite sprite = createSprite(tile);
				sprite.addSocle();
				sprite.batch();
				// With onlyLoaded, tiles that HeroStore reports as visited get tintToBlack(false)
				// and display(false); every other tile, and every tile when onlyLoaded is false,
				// gets display(true).
				if (onlyLoaded) {
					if(HeroStore.GetInstance().isVisited(tile.position)) {
						onlyOneSprite = false;
						sprite.tintToBlack(false);
					}
				}
				sprite.display(onlyOneSprite);
			}
		}
	}

	protected string getTileID(TilesetLibrary.TILESET tileset, TileLibrary.TILESTATE tilestate) {
		TilesetConfig conf = TilesetLibrary.GetInstance().getTileset(tileset);
		List<GameObject> go = conf.getTiles(tilestate);
		// Picks a random entry when the tileset allows alternatives, otherwise always index 0; an
		// empty list has no valid index, so go[nb] throws.
		int nb = conf.getAlternativeTile() ? RandomConfig.Range(0, go.Count) : 0;
		return go[nb].GetComponent<HexaSprite>().tileID;
	}

	/// <summary>
	/// Returns the tileset's battle tile name for this type as it is; no prefab lookup happens
	/// here.
	/// </summary>
	protected string getBattleTileID(TilesetLibrary.TILESET tileset, TileStore.BattleTileType type) {
		TilesetConfig conf = TilesetLibrary.GetInstance().getTileset(tileset);
		string tile = conf.getBattleTiles(type);
		return tile;
	}

	public HexaTile createTile(Vector3 position) {
		// Out-of-map positions give null, and an existing tile is returned as is, so callers that
		// set fields afterwards overwrite that tile's earlier values.
		if (!WorldMap.GetInstance().inMap(position)) return null;
		HexaTile hexaTile = getHexaTileByCoords(position);
		if (hexaTile == null) {
			hexaTile = new HexaTile(position);
			hTiles[(int)position.x, (int)position.y] = hexaTile;
		}
		return hexaTile;
	}

	public HexaTile createTile(Vector3 position, HexaTileset parent) {
		HexaTile hexaTile = createTile(position);
		// Records the owning tileset by its coords rather than by reference.
		if (hexaTile != null) hexaTile.parent = parent.coords ;
		return hexaTile;
	}

	/// <summary>
	/// Builds a fully set-up tile: marked painted, given its distance from the start, assigned a
	/// tileID through updateTile, and set to 1 in the path map. updateTile leaves child tiles
	/// alone, but their path cell is still set.
	/// </summary>
	public HexaTile createTile(Vector3 position, HexaTileset parent, TileLibrary.TILESTATE tilestate, int dist) {
		HexaTile hexaTile = createTile(position, parent);
		if (hexaTile != null) {
			hexaTile.isPainted = true;
			hexaTile.distFromStartPos = dist;
			updateTile(hexaTile, parent.type, tilestate);
			setupPathTile(hexaTile);
		}
		return hexaTile;
	}

	//permet de changer le type d'un tile
	public HexaTile updateTile(HexaTile tile, TilesetLibrary.TILESET tileset, TileLibrary.TILESTATE tilestate) {
		if (tile.isChildren)
			return tile; //on ne modifie pas les enfants sinon le sprite parent a besoin de se redimensionner
		tile.tiletype = TileLibrary.TILETYPE.NORMAL;
		tile.tileset = tileset;
		tile.tilestate = tilestate;

		TilesetConfig conf = TilesetLibrary.GetInstance().getTileset(tileset);
		GameObject prefab ;
		HexaSprite sprite ;
		// Redraws the tileID while the tile is a start tile (distFromStartPos 0) and the chosen
		// prefab's sprite is larger than 1 in both x and y. The redraw is only tried when
		// percentFirstTile is below 100 and the tileset has more than one tile for this state;
		// each pass reads the prefab for the new tileID.
		do {
			tile.tileID = getTileID(tileset, tilestate);
			prefab = tile.GetPrefab();
			sprite = prefab.GetComponent<HexaSprite>();
		} while(tile.distFromStartPos == 0 && (sprite.size.x > 1 && sprite.size.y > 1)
			&& conf.percentFirstTile < 100 && conf.getTiles(tilestate).Count > 1);

		return tile;
	}

	public HexaTile updateBattleTile(HexaTile tile, TilesetLibrary.TILESET tileset, TileStore.BattleTileType type) {
		if (tile.isChildren)
			return tile; //on ne modifie pas les enfants sinon le sprite parent a besoin de se redimensionner
		tile.tiletype = TileLibrary.TILETYPE.NORMAL;
		tile.tileset = tileset;

		GameObject prefab ;
		HexaSprite sprite ;
		do {
			// Same redraw for start tiles as in updateTile, without the percentFirstTile and
			// tile-count conditions; tilestate is left unchanged here.
			tile.tileID = getBattleTileID(tileset, type);
			prefab = tile.GetPrefab();
			sprite = prefab.GetComponent<HexaSprite>();
		} while(tile.distFromStartPos == 0 && (sprite.size.x > 1 && sprite.size.y > 1));

		return tile;
	}

	/// <summary>
	/// Only type and building are set; the tileID stays as it was and the path map is not touched.
	/// </summary>
	public HexaTile createTileBuilding(Vector3 position, HexaTileset parent, EventLibrary.BUILDING building) {
		HexaTile hexaTile = createTile(position, parent);
		if (hexaTile != null) {
			hexaTile.tiletype = TileLibrary.TILETYPE.EVENT_BUILDING ;
			hexaTile.building = building;
		}
		return hexaTile;
	}

	/// <summary>
	/// Only flags the tile hidden; state and tileID stay as they were.
	/// </summary>
	public HexaTile createTileHidden(Vector3 position, HexaTileset parent) {
		HexaTile hexaTile = createTile(position, parent);
		if (hexaTile != null) {
			hexaTile.isHidden = true ;
		}
		return hexaTile;
	}

	/// <summary>
	/// Takes the tileID as given instead of choosing one from the tileset.
	/// </summary>
	public HexaTile createTileNeighboor(Vector3 position, HexaTileset parent, string tileID) {
		HexaTile hexaTile = createTile(position, parent);
		if (hexaTile != null) {
			hexaTile.tiletype = TileLibrary.TILETYPE.NORMAL ;
			hexaTile.tileID = tileID ;
		}
		return hexaTile;
	}

	public HexaTile createRoad(Vector3 position) {
		// Uses the parentless overload, so an existing tile keeps its parent and a new one gets
		// none set here.
		HexaTile hexaTile = createTile(position);
		if (hexaTile != null) {
			hexaTile.tiletype = TileLibrary.TILETYPE.NORMAL ;
			hexaTile.tilestate = TileLibrary.TILESTATE.ROAD;
		}
		return hexaTile;
	}

	public HexaSprite createSprite(HexaTile hexaTile) {
		if(hexaTile == null) return null ;
		// A stored sprite for this cell is returned unchanged, so the steps below run only for
		// cells without one.
		HexaSprite sprite = getHexaSpriteByCoordsReadOnly(hexaTile.position) ;
		if(sprite != null) return sprite ;

		Vector3 spritePos = HexaTransform.tileToViewPort(hexaTile.position);
		GameObject goUI ;
		// Non-road tiles instantiate their own prefab; road tiles instantiate the road prefab of
		// the tileset found through hexaTile.parent.
		if(!hexaTile.isRoad()) {
			GameObject goPrefab = hexaTile.GetPrefab();
			goUI = Instantiate(goPrefab, spritePos, Quaternion.identity) as GameObject;
			goUI.transform.parent = WorldContainer.GetInstance().transform ;
			sprite = goUI.GetComponent<HexaSprite>();
		}
		else {
			HexaTileset curTileset = TilesetStore.GetInstance().getHexaTilesetByCoords(hexaTile.parent);
			GameObject goPrefab = curTileset.GetConfig().road;
			goUI = Instantiate(goPrefab, spritePos, Quaternion.identity) as GameObject;
			goUI.transform.parent = WorldContainer.GetInstance().transform ;
			sprite = goUI.GetComponent<HexaSprite>();

			// ROAD_HIDDEN tiles keep the bare road prefab; others get one overlay sprite per road
			// name after mergeRoads has rewritten the list.
			if (hexaTile.tilestate != TileLibrary.TILESTATE.ROAD_HIDDEN ) {
				mergeRoads(hexaTile);

				int sortingOrder = 1;
				foreach(string roadName in hexaTile.roadNames) {
					GameObject roadSprite = Instantiate(road, Vector3.zero, Quaternion.identity) as GameObject;
					roadSprite.name = "road" ;

					tk2dSprite giveMeNoNullException = roadSprite.GetComponent<tk2dSprite>();
					// The current floor type chooses the sprite collection; Castle and Dev reuse
					// ruinData, and types not listed fall back to genericData.
					GameConfig.FloorType type = WorldFloorStore.GetInstance().getFloorCurrentType();
					switch (type)
					{
					case GameConfig.FloorType.Campaign:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.campaignData, roadName);
						break;
					case GameConfig.FloorType.Town:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.townData, roadName);
						break;
					case GameConfig.FloorType.Mountain:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.mountainData, roadName);
						break;
					case GameConfig.FloorType.Ruin:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.ruinData, roadName);
						break;
					case GameConfig.FloorType.Castle:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.ruinData, roadName);
						break;
					case GameConfig.FloorType.Necropolis:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.necropolisData, roadName);
						break;
					case GameConfig.FloorType.Dev:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.ruinData, roadName);
						break;
					default:
						giveMeNoNullException.SetSprite(Singleton<AssetUIStore>.Instance.genericData, roadName);
						break;
					}

					// Orders start at 1 and grow in roadNames order, so later road pieces draw
					// above earlier ones.
					giveMeNoNullException.SortingOrder = sortingOrder;

					roadSprite.transform.parent = sprite.containerGround.transform;
					roadSprite.transform.localPosition = new Vector3(0, -0.9f, 0);
					sortingOrder++;
				}
			}
		}
		// The instantiated sprite is handed to CreatePrefab, and its result is what the caller
		// receives.
		sprite = hexaTile.CreatePrefab(sprite);
		return sprite;
	}

	/// <summary>
	/// Rebuilds roadNames from roadNeighboors as RoadManager.getRoad names of consecutive neighbour
	/// pairs. Two names with two neighbours become one name; three with three become two (pairs 0-1
	/// and 1-2). The last block catches any other count mismatch with more than one name: three
	/// names with two neighbours become one name, and n neighbours give n-1 names. A single name,
	/// or equal counts above three, is left as is.
	/// </summary>
	private void mergeRoads(HexaTile hexaTile) {
		if (hexaTile.roadNames.Count == 2 && hexaTile.roadNeighboors.Count == 2) {
			hexaTile.roadNames.Clear();
			hexaTile.roadNames.Add(RoadManager.getRoad(hexaTile.roadNeighboors[0], hexaTile.roadNeighboors[1]));
		}
		if (hexaTile.roadNames.Count == 3 && hexaTile.roadNeighboors.Count == 3) {
			hexaTile.roadNames.Clear();
			hexaTile.roadNames.Add(RoadManager.getRoad(hexaTile.roadNeighboors[0], hexaTile.roadNeighboors[1]));
			hexaTile.roadNames.Add(RoadManager.getRoad(hexaTile.roadNeighboors[1], hexaTile.roadNeighboors[2]));
		}
		if (hexaTile.roadNames.Count > 1 && hexaTile.roadNames.Count != hexaTile.roadNeighboors.Count) {
			hexaTile.roadNames.Clear();
			for (int i = 0 ; i < hexaTile.roadNeighboors.Count ; i++) {
				if (i+1 < hexaTile.roadNeighboors.Count) {
					hexaTile.roadNames.Add(RoadManager.getRoad(hexaTile.roadNeighboors[i], hexaTile.roadNeighboors[i+1]));
				}
			}
		}
	}

	public List<Vector3> getPath(Vector3 start, Vector3 end)
	{
		// The finder's result is cast to a node list; a null path yields an empty list, and each
		// node becomes a Vector3 with z set to 0.
		List<Algorithms.PathFinderNode> path = (List<Algorithms.PathFinderNode>) pathFinder.FindPath(start, end);
		List<Vector3> listPos = new List<Vector3>();
		if(path != null) {
			foreach(Algorithms.PathFinderNode pathPoint in path) {
				listPos.Add(new Vector3(pathPoint.X, pathPoint.Y, 0f));
			}
		}
		return listPos;
	}

	public void setSpriteByCoords(int x, int y, HexaSprite sprite) {
		// No bounds check here; out-of-range indices throw.
		tiles[x,y] = sprite;
	}

	public HexaSprite getHexaSpriteByCoordsReadOnly(Vector3 coords) {
		// Negative or out-of-range coords give null instead of throwing; coords are truncated, so
		// (2.7, 3.1) reads cell [2, 3].
		if (coords.x < 0 || coords.y < 0) return null;
		if(tiles.GetLength(0) <= (int)coords.x || tiles.GetLength(1) <= (int)coords.y) return null;
		return tiles[(int)coords.x, (int)coords.y];
	}

	public HexaSprite getHexaSpriteByCoords(Vector3 coords) {
		HexaSprite sprite = getHexaSpriteByCoordsReadOnly(coords);
		// Missing sprites are built on demand; if no tile exists at coords, createSprite gets null
		// and null comes back.
		if (sprite == null) {
			sprite = createSprite(getHexaTileByCoords(coords));
		}
		return sprite;
	}

	public HexaTile getHexaTileByCoords(Vector3 coords) {
		// Bounds come from WorldMap.inMap rather than from the array size.
		if (!WorldMap.GetInstance().inMap(coords)) return null;
		return hTiles[(int)coords.x, (int)coords.y];
	}

	/// <summary>
	/// Battle tile kinds passed to a tileset's getBattleTiles to get a tileID.
	/// </summary>
	public enum BattleTileType {
		Walkable,
		Obstacle,
		Wall,
		WallAngleLeft,
		WallLeft,
		WallAngleRight,
		WallRight,
	}
}
