using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A generated area of one tileset type, centred on startPos with areaSize as its radius.
/// </summary>
public class HexaTileset
{
    public TilesetLibrary.TILESET type;
    public Vector3 startPos;
    public int areaSize;
    public Vector3 coords;
    public Vector3 offset;
	public List<Vector3> tileCoords = new List<Vector3>();
    public List<Vector3> buildings = new List<Vector3>();
    
    // Quest index 
    public int questPatternIndex = -1;

    public HexaTileset()
    {
       
    }

    // ** Créer un tileset à une poisition, d'une range et d'une index 
    public HexaTileset(Vector3 pos, int size, Vector3 coord)
    {
        startPos = pos;
        areaSize = size;
        coords = coord;
        // Random offset in 0..999 on x and y, drawn before the tiles are created.
        offset = getRange();

        HexaTileArea tileArea = new HexaTileArea();
        tileArea.startPos = startPos;
        tileArea.areaRange = areaSize;
        tileArea.refresh();
        foreach (HexaTileAreaNode node in tileArea.allowedTiles)
        {
            HexaTile hTile = TileStore.GetInstance().createTile(node.position, this);
            if (hTile != null)
            {   // Add the distFromStartPos on the Hextile for visualisation
                // Only tiles that createTile returns are recorded; a null tile is left out of
                // tileCoords.
                hTile.distFromStartPos = node.range;
                tileCoords.Add(hTile.position);
            }
        }
	}
    
	 // ** Transforme les enum en tableau de string 
   // ** Impossible de serialiser directement des enums
    public string[] serialise()
    {
        // Index order 0 to 7 must match unserialize.
        string[] datas = new string[]{
          //FIELD_TO_SERIALISE
          ((int)type).ToString(),
          startPos.ToString(),
          areaSize.ToString(),
          coords.ToString(),
          (tileCoords==null)?"":string.Join("|",tileCoords.ConvertAll(x =>
            x.ToString()).ToArray())
          ,
          offset.ToString(),
          (buildings==null)?"":string.Join("|",buildings.ConvertAll(x =>
            x.ToString()).ToArray())
          ,
          questPatternIndex.ToString()
        };

        return datas;
    }

    // ** Transforme un tableau de string en enum
    // ** Nécessaire à la désérialisation
    public static HexaTileset unserialize(string[] data)
    {
        HexaTileset s = new HexaTileset();
        s.type = (TilesetLibrary.TILESET)System.Convert.ToInt16(data[0]);
        s.startPos = MathUtils.Vector3FromString(data[1]);
        s.areaSize = System.Convert.ToInt16(data[2]);
        s.coords = MathUtils.Vector3FromString(data[3]);

        s.tileCoords = new List<Vector3>();
        if (data[4] != null)
        {
            string[] tileCoords = data[4].Split('|');
            foreach (string tileCoord in tileCoords)
            {
                if (tileCoord == null || tileCoord == string.Empty)
                    continue;
                s.tileCoords.Add(MathUtils.Vector3FromString(tileCoord));
            }
        }


        s.offset = MathUtils.Vector3FromString(data[5]);

        s.buildings = new List<Vector3>();
        if (data[6] != null)
        {
            string[] buildings = data[6].Split('|');
            foreach (string building in buildings)
            {
                if (building == null || building == string.Empty)
                    continue;
                s.buildings.Add(MathUtils.Vector3FromString(building));
            }
        }

        // questPatternIndex -1 means no quest pattern; it round-trips as text.
        s.questPatternIndex = System.Convert.ToInt16(data[7]);
        return s;
    }


	// ** Récupère la config du tileset selon sont type. Utile pour son affichage
    public TilesetConfig GetConfig()
    {
        return TilesetLibrary.GetInstance().getTileset(type);
    }

	
	// ** Permet d'avoir des coords aléatoire sur x et y pour le tileset en cours
    public Vector3 getRange()
    {
        return getRange(1000, 1000);
    }
   
    /// <summary>
    /// The parameters are upper bounds despite the name min; each axis draws 0 up to max minus one.
    /// </summary>
    protected Vector3 getRange(int min, int max)
    {
        return new Vector3(RandomConfig.Range(0, min), RandomConfig.Range(0, max));
    }

    // ** Fonction appelée pour la création de la génération aléatoire 
	//  // Appel de protected void paintArea(List<Vector3> positions, int dist);
    public void paintArea()
    {
        List<Vector3> positionsTest = new List<Vector3>();
        positionsTest.Add(startPos);
        paintArea(positionsTest, areaSize);
       
    }
   
	// ** Permet de générer la génération aléatoire du tileset à partir d'une position et de sa range
	// ** Cette fonction est appelée récursivement
	// ** Paramètres : positions = liste des positions de départ, 
	// ** Ensuite obligé de définir des valeurs pour récupérer les voisins a chaque nouvelle range.
    protected void paintArea(List<Vector3> positions, int dist)
    {
        // Rings are painted outward with dist dropping by one each level; areaSize 3 paints the
        // start at 3, its ring at 2, then 1.
        int nextDist = dist - 1;

        List<Vector3> nextPositions = new List<Vector3>();
        foreach (Vector3 position in positions)
        {   // Get all neighboors of a position

            // Toutes les directions d'un neighboor
            System.Array neighboors = System.Enum.GetValues(typeof(HexaTool.neighboorPos));

            // Colore la cellule
            HexaTile t = TileStore.GetInstance().createTile(position, this);
            // The start tile is repainted even if already painted, so the centre always gets the
            // top distance.
            if ((t != null && !t.isPainted) || position == startPos)
            {
                paintTile(position, dist);
            }

            foreach (HexaTool.neighboorPos neighboor in neighboors)
            {
                Vector3 p = HexaTool.getNeighboorPos(neighboor, position);
                if (!WorldMap.GetInstance().inMap(p))
                {
                    continue;
                }
                HexaTile tile = TileStore.GetInstance().createTile(p, this);
                // A neighbour joins the next ring only while unpainted; this assumes paintTile
                // marks it painted, otherwise rings overlap.
                if (tile != null && !tile.isPainted)
                {
                    nextPositions.Add(tile.position);
                    paintTile(tile.position, nextDist);
                }

            }
        }

        // Recursion stops once nextDist reaches 0, so depth is bounded by areaSize.
        if (nextDist > 0)
        {
            paintArea(nextPositions, nextDist);
        }
    }

	// ** Permet d'obtenir une tile parmit les tilesAvailables
    protected void paintTile(Vector3 position, int dist)
    {
        GetConfig().paintTile(this, position, dist);
    }

	// ** Permet de poser le building en fonction du type de tileset
    public void placeBuilding(EventBuilding hEvent)
    {
		GetConfig().placeBuilding(this, hEvent);
    }

    // ** Permet de poser le hidden en fonction du type de tileset
    public void placeHidden(EventHidden hEvent)
    {
        GetConfig().placeHidden(this, hEvent);
    }

	
	// ** Update les tiles entourants le tileset
    public void updateTilesInBorder()
	{
		TilesetLibrary.GetInstance().getTileset(type).updateTilesInBorder(this);
	}

    // ** Récupère le field of view Minimum suivant le type
    public int getFieldOfViewMin(Vector3 destCoord)
    {
        return GetConfig().fieldOfViewMin ;
    } 

	// ** Récupère le field of view Maximum suivant le type
    public int getFieldOfViewMax(Vector3 destCoord)
    {
        // This lerped value is replaced below for the four listed states and only survives for any
        // other day state.
        int fov = Mathf.RoundToInt(Mathf.Lerp(GetConfig().fieldOfViewMaxDay, GetConfig().fieldOfViewMaxNight,WorldTime.GetInstance().FOVpercent));
        switch (WorldTime.GetInstance().currentDayState)
        {
            case WorldTime.DayState.MORNING:
            case WorldTime.DayState.DAY:
		        fov = GetConfig().fieldOfViewMaxDay ;
		break;
            case WorldTime.DayState.EVENING:
            case WorldTime.DayState.NIGHT:
		        fov =GetConfig().fieldOfViewMaxNight ;
		break;
        }

        // Only the centre tile of a tileset that has buildings is raised to at least the building
        // minimum.
        if (buildings.Count > 0 && destCoord == startPos)
        {
            fov = (fov < WorldConfig.fieldOfViewBuildingMin) ? WorldConfig.fieldOfViewBuildingMin : fov;
        }

        return fov ;
    }

	// ** Retourne si le tileset a une route
    public bool hasRoad()
    {
        foreach (Vector3 tCoord in tileCoords)
        {
            HexaTile t = TileStore.GetInstance().getHexaTileByCoords(tCoord);

            if (t != null && t.isRoad())
            {
                return true;
            }
        }
        return false;
    }
	
	// ** Test si la tileset renseigné est visible dans les bordures.
    public bool isVisible()
    {
        // Gestion des bordures
        HexaSprite parent = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(startPos);
		
        // The area counts as hidden if its centre or any neighbour has no sprite or is a scroll
        // border sprite.
        if (parent == null)
        {
            return false;
        }

        if (parent.isScroll)
        {
            return false;
        }

        // Toutes les directions d'un neighboor
        System.Array neighboors = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
        
		// Toutes les cases adjacentes à la cellule principale
		foreach (HexaTool.neighboorPos neighboor in neighboors)
        {
            // Position du neighboor
			Vector3 pos = HexaTool.getNeighboorPos(neighboor, parent.tile.position);

            // Get sprite
            HexaSprite sprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(pos);

			if (sprite == null)
			{
				// Si il n'y a pas de cell ==> return Max Scroll
				return false;
			}

			if (sprite.isScroll)
			{
				return false;
			}
        }

		// Aucun max scroll détecté
		return true;
    }

}
