/*
 * Maps each TILESET value to a tileset component on one tagged scene object, and finds tile
 * sprites by id across those components. GetInstance locates the object by tag on every call.
 * getTileset picks the component for a value, and any value without its own case gets TilesetLand.
 * getSpriteByTILEID tries the requested tileset first, then every enum value in declaration order,
 * then returns the first generic tile of the requested tileset.
 */
using UnityEngine;

public partial class TilesetLibrary : MonoBehaviour {
    /// <summary>
    /// Declaration order sets the search order of the fallback in getSpriteByTILEID. Quest code
    /// treats NONE as "no tileset chosen yet".
    /// </summary>
    public enum TILESET
    {
        NONE,
        LAND,
        LANDFIELD,
        LANDFOREST,
        FOREST,
        CAMPAIGN_VILLAGE,
        TOWN,
        TOWNMARKET,
        TOWNSLUM,
        SNOW,
        SNOWICE,
        SNOWFOREST,
        RUIN,
        RUINRUIN,
        RUINFOREST,
        RUINCASTLE,
        NEIGHBOORS,
        INTERIOR,
        CAVERN_INTERIOR,
        CASTLE_INTERIOR,
        TOWER_INTERIOR,
        CAMPAIGN_BATTLE,
        TOWN_BATTLE,
        SNOW_BATTLE,
        RUIN_BATTLE,
        NECROPOLIS,
        NECROPOLIS_FIELD,
        NECROPOLIS_GRAVE,
        NECROPOLIS_BATTLE,
        RIVER,
        RIVER_END,
        RIVER_TURN1,
        RIVER_TURN2,
        RIVER_WATERFALL,
        LAND_CROSSROAD,
        LAND_GRASS,
        TOWN_CROSSROAD,
        TOWN_FIRE,
    };


    /// <summary>
    /// Searches the scene on each call. An object tagged TilesetLibrary must exist, because
    /// FindGameObjectWithTag returns null otherwise and GetComponent is then called on null.
    /// </summary>
    public static TilesetLibrary GetInstance() {
		return GameObject.FindGameObjectWithTag("TilesetLibrary").GetComponent<TilesetLibrary>();
	}

    /// <summary>
    /// NONE, CAMPAIGN_VILLAGE, the river values, the crossroad values, LAND_GRASS and TOWN_FIRE
    /// have no case here and all resolve to TilesetLand.
    /// </summary>
    public TilesetConfig getTileset(TILESET tileset)
    {
        switch(tileset)
        {
            case TILESET.NEIGHBOORS:
                return GetComponent<TilesetNeighboors>();
            case TILESET.LAND:
                return GetComponent<TilesetLand>();
            case TILESET.LANDFOREST:
                return GetComponent<TilesetLandForest>();
            case TILESET.LANDFIELD:
                return GetComponent<TilesetLandField>();
            case TILESET.FOREST:
                return GetComponent<TilesetForest>();
            case TILESET.TOWN:
                return GetComponent<TilesetTown>();
            case TILESET.TOWNMARKET:
                return GetComponent<TilesetTownMarket>();
            case TILESET.TOWNSLUM:
                return GetComponent<TilesetTownSlum>();
            case TILESET.SNOW:
                return GetComponent<TilesetSnow>();
            case TILESET.SNOWFOREST:
                return GetComponent<TilesetSnowForest>();
            case TILESET.SNOWICE:
                return GetComponent<TilesetSnowIce>();
            case TILESET.RUIN:
                return GetComponent<TilesetRuin>();
            case TILESET.RUINRUIN:
                return GetComponent<TilesetRuinRuins>();
            case TILESET.RUINFOREST:
                return GetComponent<TilesetRuinForest>();
            case TILESET.RUINCASTLE:
                return GetComponent<TilesetRuinCastle>();
            case TILESET.INTERIOR:
                return GetComponent<TilesetInterior>();
            case TILESET.CAVERN_INTERIOR:
                return GetComponent<TilesetCavernInterior>();
            case TILESET.CASTLE_INTERIOR:
                return GetComponent<TilesetCastleInterior>();
            case TILESET.TOWER_INTERIOR:
                return GetComponent<TilesetTowerInterior>();
            case TILESET.CAMPAIGN_BATTLE:
                return GetComponent<TilesetCampaignBattle>();
            case TILESET.TOWN_BATTLE:
                return GetComponent<TilesetTownBattle>();
            case TILESET.SNOW_BATTLE:
                return GetComponent<TilesetSnowBattle>();
            case TILESET.RUIN_BATTLE:
                return GetComponent<TilesetRuinBattle>();
            case TILESET.NECROPOLIS:
                return GetComponent<TilesetNecropolis>();
            case TILESET.NECROPOLIS_FIELD:
                return GetComponent<TilesetNecropolisField>();
            case TILESET.NECROPOLIS_GRAVE:
                return GetComponent<TilesetNecropolisGrave>();
            case TILESET.NECROPOLIS_BATTLE:
                return GetComponent<TilesetNecropolisBattle>();
            default:
                return GetComponent<TilesetLand>();
        }
    }

    public GameObject getSpriteByTILEID(string tileID, TILESET tileset){
		//Bir tileset içindeki herhangi bir TileID için sprite alır
		//İlk önce istenen tileset içinde arar.
		TilesetConfig tilesetConfig = getTileset(tileset);
		GameObject tile = tilesetConfig.getSpriteByTILEID(tileID);
		if (tile != null){
			return tile;
		}
		
		//İstenen Tileset bulunamazsa tüm tilesetleri deniyorum
		System.Array tilesets = System.Enum.GetValues(typeof(TILESET));
		// Values without a case all return TilesetLand, so that component can be searched several
		// times in one pass.
		foreach (TILESET temp in tilesets){
			tilesetConfig = getTileset(temp);
			tile = tilesetConfig.getSpriteByTILEID(tileID);
			if (tile != null){
				return tile;
			}
		}
		
		//Hala tile bulamadıysa generic tile döndürüyorum
		return getTileset(tileset).tilesGeneric[0];
	}
}
