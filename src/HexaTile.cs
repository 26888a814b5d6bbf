/*
 * Holds one hex map tile's data (tileset, type, state, position, painted variant names, parent and
 * child tiles, roads and building) and converts it to and from a flat string array for saving.
 * serialise writes 17 strings in a fixed order that unserialize reads back by index, with enums as
 * integer text and lists joined by '|'. A tile's prefab is chosen by its type, either a building
 * prefab or a tileset sprite found by tileID. The read-only helpers query that prefab's
 * HexaSprite, while the Create methods size tileNames and have a live sprite build its variants.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween.Core.Easing;

public class HexaTile
{
    public string tileID;

    // ** Transforme les enum en tableau de string
    // ** Impossible de serialiser directement des enums
    public string[] serialise()
    {
        // unserialize reads each element by its index here, so a new field must go at the same
        // index in both methods. A null list becomes an empty string, while a null tileNames stays
        // a null element; tileID must be set, since ToString is called on it.
        string[] datas = new string[]{
          //FIELD_TO_SERIALISE
          parent.ToString(),
          ((int)tileset).ToString(),
          ((int)tiletype).ToString(),
          ((int)tilestate).ToString(),
          tileID.ToString(),
          position.ToString(),
          isPainted.ToString(),
          (tileNames == null) ? null : string.Join("|",tileNames),
          distFromStartPos.ToString(),
          isChildren.ToString(),
          parentTile.ToString(),
          (childrenTiles == null) ? "" : string.Join("|",childrenTiles.ConvertAll(x =>
            x.ToString()).ToArray())
          ,
          (connectedPathTile == null) ? "" : string.Join("|",connectedPathTile.ConvertAll(x =>
            x.ToString()).ToArray())
          ,
          (roadNames == null) ? "" : string.Join("|", roadNames.ConvertAll(x =>
            x.ToString()).ToArray())
          ,
          (roadNeighboors == null) ? "" : string.Join("|",roadNeighboors.ConvertAll(x =>
             ((int)x).ToString()).ToArray())
          ,
          ((int)building).ToString(),
          isHidden.ToString()
        };

        return datas;
    }

    // ** Transforme un tableau de string en enum
    // ** Nécessaire à la désérialisation
    public static HexaTile unserialize(string[] data)
    {
        HexaTile s = new HexaTile();
        s.parent = MathUtils.Vector3FromString(data[0]);
        // Enum and int fields are parsed with Convert.ToInt16, so stored values must fit in a
        // short, and text that is not a number throws FormatException.
        s.tileset = (TilesetLibrary.TILESET)System.Convert.ToInt16(data[1]);
        s.tiletype = (TileLibrary.TILETYPE)System.Convert.ToInt16(data[2]);
        s.tilestate = (TileLibrary.TILESTATE)System.Convert.ToInt16(data[3]);
        s.tileID = System.Convert.ToString(data[4]);
        s.position = MathUtils.Vector3FromString(data[5]);
        s.isPainted = System.Convert.ToBoolean(data[6]);
        // Only a null element restores a null array; a zero-length tileNames is written as an
        // empty string and comes back as a one-element array holding an empty string.
        s.tileNames =(data[7]==null)?null: data[7].Split('|');
        s.distFromStartPos = System.Convert.ToInt16(data[8]);
        s.isChildren = System.Convert.ToBoolean(data[9]);
        s.parentTile = MathUtils.Vector3FromString(data[10]);
        // Empty pieces are skipped, so the empty string written for a null or empty list gives an
        // empty list here, never null; two vectors joined as one|two give two entries.
        s.childrenTiles = new List<Vector3>();
        if (data[11] != null)
        {
            string[] childrenTiles = data[11].Split('|');
            foreach (string childrenTile in childrenTiles)
            {
                if (childrenTile == null || childrenTile == string.Empty)
                    continue;
                s.childrenTiles.Add(MathUtils.Vector3FromString(childrenTile));
            }
        }

        s.connectedPathTile = new List<Vector3>();
        if (data[12] != null)
        {
            string[] connectedPathTiles = data[12].Split('|');
            foreach (string connectedPathTile in connectedPathTiles)
            {
                if (connectedPathTile == null || connectedPathTile == string.Empty)
                    continue;
                s.connectedPathTile.Add(MathUtils.Vector3FromString(connectedPathTile));
            }
        }

        s.roadNames = new List<string>();
        if (data[13] != null)
        {
            string[] roadNames = data[13].Split('|');
            foreach (string roadName in roadNames)
            {

                if (roadName == null || roadName == string.Empty)
                    continue;
                s.roadNames.Add(roadName);
            }
        }

        s.roadNeighboors = new List<HexaTool.neighboorPos>();
        if (data[14] != null)
        {
            string[] roadNeighboors = data[14].Split('|');
            foreach (string roadNeighboor in roadNeighboors)
            {
                if (roadNeighboor == null || roadNeighboor == string.Empty)
                    continue;
                // Each road direction was written as the enum's integer value and is cast back
                // here.
                s.roadNeighboors.Add((HexaTool.neighboorPos)System.Convert.ToInt16(roadNeighboor));
            }
        }

        s.building = (EventLibrary.BUILDING)System.Convert.ToInt16(data[15]);
        s.isHidden = System.Convert.ToBoolean(data[16]);

        return s;
    }


    public Vector3 parent;
    public TilesetLibrary.TILESET tileset;
    public TileLibrary.TILETYPE tiletype;
    public TileLibrary.TILESTATE tilestate;

    public List<Vector3> childrenTiles = new List<Vector3>();

    [DoNotSerialize]
    public List<Vector3> connectedPathTile = new List<Vector3>();

    public EventLibrary.BUILDING building;

    public bool isHidden = false;

    public Vector3 position;
    public bool isPainted = false;

    public string[] tileNames;

    public int distFromStartPos;

    public bool isChildren;
    public Vector3 parentTile;

    public List<string> roadNames = new List<string>();
    public List<HexaTool.neighboorPos> roadNeighboors = new List<HexaTool.neighboorPos>();

    /// <summary>
    /// Leaves every field at its default; unserialize assigns all of them afterwards.
    /// </summary>
    public HexaTile()
    {

    }

    /// <summary>
    /// New tiles start in the LAND tileset with parent set to Vector3.one; type and state keep
    /// their enum defaults.
    /// </summary>
    public HexaTile(Vector3 _position)
    {
        position = _position;
        tileset = TilesetLibrary.TILESET.LAND;
        parent = Vector3.one;
    }

    // ** Retourne le fichier lié à la tile
    public string GetName()
    {
        GameObject prefab = GetPrefab();
        if (prefab == null)
            return null;
        return prefab.name;
    }

    // ** Retourne le préfab lié à la tile (readonly)
    public GameObject GetPrefab()
    {
        // Only EVENT_BUILDING and NORMAL tiles have a prefab. Any other type returns null, which
        // makes GetName return null, while GetSpriteReadOnly, isWalkable and getGroundName need a
        // prefab to work.
        switch (tiletype)
        {
            case TileLibrary.TILETYPE.EVENT_BUILDING: return EventLibrary.GetInstance().getPrefabBuilding(building);
            case TileLibrary.TILETYPE.NORMAL: return TilesetLibrary.GetInstance().getSpriteByTILEID(tileID, tileset);
        }
        return null;
    }

    // ** Affiche le readonly
    public HexaSprite GetSpriteReadOnly()
    {
        return GetPrefab().GetComponent<HexaSprite>();
    }

    // ** permet de savoir si la tile est walk, pour la visualisation et pas package - issue du readonly
    public bool isWalkable()
    {
        return GetSpriteReadOnly().walkable;
    }

    //** create a sprite -- issue from the readonly
    public HexaSprite CreatePrefab(HexaSprite sprite)
    {
        // tileNames is allocated only when null, with one slot per ground and deco child of the
        // given sprite; 3 ground plus 2 deco children give 5 slots. An existing array is kept
        // unchanged.
        tileNames = tileNames == null ? new string[sprite.containerGround.transform.childCount + sprite.containerDeco.transform.childCount] : tileNames;
        sprite.createVariants(this);

        return sprite;
    }

    public HexaSprite CreateStandalonePrefab(HexaSprite sprite)
    {
        tileNames = tileNames == null ? new string[sprite.containerGround.transform.childCount + sprite.containerDeco.transform.childCount] : tileNames;
        // Sizes tileNames the same way as CreatePrefab, but passes false to createVariants.
        sprite.createVariants(this, false);

        return sprite;
    }

    public bool isRoad()
    {
        // True only for NORMAL tiles whose state is ROAD or ROAD_HIDDEN; && binds before ||.
        if (tiletype == TileLibrary.TILETYPE.NORMAL && tilestate == TileLibrary.TILESTATE.ROAD
            || tiletype == TileLibrary.TILETYPE.NORMAL && tilestate == TileLibrary.TILESTATE.ROAD_HIDDEN)
        {
            return true;
        }
        return false;
    }

    /* Retourne le nom de la tile du sol */
    public string getGroundName()
    {
        HexaSprite sprite = GetSpriteReadOnly();
        // Looks in the read-only prefab for a child named ground and returns the current sprite
        // name of its first child; with no ground child, or an empty one, it returns an empty
        // string.
        foreach (Transform child in sprite.transform)
        {
            // Pour chaque tile sur le groupe du sol
            if (child.name == "ground")
            {
                foreach (Transform ground in child)
                {
                    tk2dSprite sGround = ground.GetComponent<tk2dSprite>();
                    return sGround.CurrentSprite.name;
                }
            } 
        }
        return string.Empty;
    }

}
