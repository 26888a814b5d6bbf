/*
 * Keeps the list of HexaTileset areas that make up the current quest's world and builds them.
 * paintTilesets places one tileset per displayed quest step, either at explicit area coords or
 * next to an earlier step's tileset. It then fills every empty neighbour position around those
 * with the step's neighbour type and paints every tileset. paintRoads needs those tilesets to
 * exist; it joins linked steps and adds tilesets where a route crosses empty ground. Each created
 * tileset gets its start tile through TileStore, and lookups scan the list linearly, returning the
 * first match.
 */
using UnityEngine;
using System.Collections.Generic;

public class TilesetStore : MonoBehaviour {
	public HexaTileset startTileset;
	public HexaTileset endTileset;

	public List<string[]> serializedTileset = new List<string[]>();

	[DoNotSerialize] public List<HexaTileset> tilesets = new List<HexaTileset>();
	public List< List<Vector3> > roadPoints = new List< List<Vector3> >();

	public static TilesetStore GetInstance() {
		return  GameObject.FindGameObjectWithTag("TilesetStore").GetComponent<TilesetStore>() ;
	}

	/// <summary>
	/// Appends every tileset without clearing serializedTileset, so repeated calls duplicate
	/// entries.
	/// </summary>
	public void serialize() {
		foreach(HexaTileset tileset in tilesets) {
			if (tileset == null) continue;
			string[] serializedString = tileset.serialise();
			serializedTileset.Add(serializedString);
		}
	}


	public void unserialize() {
		// Replaces the list, so tilesets created earlier are dropped and only the saved ones
		// remain, in saved order.
		tilesets = new List<HexaTileset>();
		foreach(string[] serializedString in serializedTileset) {
			if (serializedString == null) continue;
			HexaTileset tileset = HexaTileset.unserialize(serializedString);
			tilesets.Add(tileset);
		}
	}

	public void createTilesets() {
		// Logs real time before and after painting to time it.
		GameConfig.DebugLog("1 : "+Time.realtimeSinceStartup);
		paintTilesets();
		GameConfig.DebugLog("2 : "+Time.realtimeSinceStartup);
	}

	public void paintTilesets(){
		//on prépare une startArea qui est un rectangle de 100 max
		HexaTilesetArea startArea = new HexaTilesetArea();
		// Area nodes pair grid coords with world positions; both placement loops below translate
		// between the two through allowedTiles.
		startArea.startPos = new Vector3(8, 15, 0);
		startArea.areaRange = 100;
		startArea.refresh() ;

		//on calcule les position de chacun des prochains tilesets
		Quest quest = WorldFloorStore.GetInstance().currentQuest ;
		HexaTileset localTileset = null ;
		foreach (QuestPatternStep currentStep in quest.steps) {
			if (!currentStep.display) continue ;
			//on cherche la position de départ du futur tileset
			Vector3 startPos = Vector3.zero ;
			// A step coords of Vector3.one means no explicit place, and the position then comes
			// from a neighbour direction. With explicit coords the position is the matching
			// node's, and it stays zero when no node matches.
			if ((Vector3)currentStep.coords != Vector3.one) {
				foreach(HexaTilesetAreaNode a in startArea.allowedTiles) {
					if (a.coords == (Vector3)currentStep.coords) startPos = a.position;
				}
			}
			else {
				//si on a deja defini X etape
				if (currentStep.fromStep != null) {
					HexaTool.neighboorRooms neighboor = currentStep.from ;
					localTileset = getHexaTilesetByQuestStep(currentStep.fromStep) ;
					startPos = HexaTool.getNeighboorTilesetPos(neighboor, localTileset.startPos) ;
				}
				else {
					HexaTool.neighboorRooms neighboor = currentStep.from ;
					// Without fromStep, the base is the tileset made in the previous iteration;
					// localTileset is null before the first one, so the first displayed step needs
					// explicit coords or a fromStep.
					startPos = HexaTool.getNeighboorTilesetPos(neighboor, localTileset.startPos) ;
				}
			}
			Vector3 startCoord = Vector3.zero ;
			if ((Vector3)currentStep.coords != Vector3.one) {
				startCoord = (Vector3)currentStep.coords;
			}
			else {
				// Reverse lookup from position to coords; the last matching node wins, and zero
				// stays when none matches.
				foreach(HexaTilesetAreaNode a in startArea.allowedTiles) {
					if (a.position == startPos) startCoord = a.coords; //le hexa et les overlaps dans les coordonnees
				}
			}
			// An out-of-map position is only logged; the tileset is still created, and
			// TileStore.createTile then returns null, so it gets no start tile.
			if (!WorldMap.GetInstance().inMap(startPos)) GameConfig.DebugLog("DANGER : TILESET HORS DE LA MAP, revoir la startpos ou le map size.");
			localTileset = createTileset(startPos, currentStep.tileset, startCoord);
			// Ties the tileset to its step so getHexaTilesetByQuestStep and the neighbour pass
			// below can find it.
			localTileset.questPatternIndex = quest.steps.IndexOf(currentStep) ;
		}
		//on enrichit les tilesets generes avec les voisins possibles
		List<HexaTileset> myTilesets = new List<HexaTileset>(tilesets) ;
		foreach (HexaTileset tileset in myTilesets) {
			QuestPatternStep currentStep = quest.steps[tileset.questPatternIndex] ; //current
			System.Array allNeighboors = System.Enum.GetValues(typeof(HexaTool.neighboorRooms));
			foreach (HexaTool.neighboorRooms neighboor in allNeighboors) { //neighboors
				Vector3 neighboorPos = HexaTool.getNeighboorTilesetPos(neighboor, tileset.startPos) ;
				// Only start positions are compared, so a position covered by another tileset's
				// tiles still gets a neighbour.
				if (getHexaTileset(neighboorPos) != null) continue ; //on passe a la pos suivante si y'a deja un tile

				Vector3 startCoord = Vector3.zero ;
				foreach(HexaTilesetAreaNode a in startArea.allowedTiles) {
					if (a.position == neighboorPos) startCoord = a.coords; //le hexa et les overlaps dans les coordonnees
				}
				// Neighbours take the type named by the step that produced the central tileset.
				TilesetLibrary.TILESET tile = currentStep.tilesetNeighboors;
				createTileset(neighboorPos, tile, startCoord);
			}
		}

		//on decore les tilesets
		foreach (HexaTileset ts in tilesets) {
			// Painting waits until all tilesets, neighbours included, exist.
			ts.paintArea(); //paint
		}
	}

	public void paintRoads() {
		Quest quest = WorldFloorStore.GetInstance().currentQuest ;
		//steps en premier car il forment les roads de l'objectif vers le monstre
		foreach(List<QuestPatternStep> bothSteps in quest.roadExit) { //exitcall
			// Exit roads are painted visible; the step-to-step roads below pass displayRoad false.
			paintRoads(bothSteps[0], bothSteps[1], true);
        }

		foreach(QuestPatternStep currentStep in quest.steps) {
			foreach(QuestPatternStep stepRoad in currentStep.roads) { //road
				paintRoads(currentStep, stepRoad, false);
			}
		}
	}

	/// <summary>
	/// Finds a route of area nodes within range 30 of the from-tileset, skipping
	/// WorldConfig.exceptedTileset, to the target's coords. Each node without a tileset gets a new
	/// one of the from-step's type, painted, with every free node in its range-1 ring filled the
	/// same way, and a road from the current tileset's start tile to the new one. Nodes that
	/// already hold a tileset are skipped without moving currentTileset. The last road runs from
	/// the last tileset reached to the target.
	/// </summary>
	public void paintRoads(QuestPatternStep step, QuestPatternStep targetRoad, bool displayRoad) {
		HexaTileset fromTileset = getHexaTilesetByQuestStep(step) ;
		HexaTileset targetTileset = getHexaTilesetByQuestStep(targetRoad) ;

		//area interim
		HexaTilesetArea area = new HexaTilesetArea() ;
		area.startPos = fromTileset.startPos;
		area.startCoord = fromTileset.coords;
		area.exceptedTiles = WorldConfig.exceptedTileset ;
		area.areaRange = 30 ;
		area.refresh() ;
		HexaTileset currentTileset = fromTileset ;
		HexaTile fromTile = null ;
		HexaTile toTile = null;

		List<HexaTilesetAreaNode> tempPath = area.getPath(targetTileset.coords) ;
		tempPath.Reverse();
		foreach (HexaTilesetAreaNode a in tempPath) {
			//trcr route ATOB
			if (getHexaTilesetByCoords(a.coords) == null) {
				HexaTileset newTileset = createTileset(a.position, step.tileset, a.coords) ;
				newTileset.paintArea() ;
				//paint Overlaps
				HexaTilesetArea localOverlap = new HexaTilesetArea() ;
				localOverlap.startPos = newTileset.startPos;
				localOverlap.startCoord = newTileset.coords;
				localOverlap.areaRange = 1 ;
				localOverlap.refresh() ;
				foreach(HexaTilesetAreaNode b in localOverlap.allowedTiles) {
					if (getHexaTilesetByCoords(b.coords) == null) {
						HexaTileset localTileset = createTileset(b.position, step.tileset, b.coords) ;
						localTileset.paintArea() ;
					}
				}
				fromTile = TileStore.GetInstance().getHexaTileByCoords(currentTileset.startPos);
				toTile = TileStore.GetInstance().getHexaTileByCoords(newTileset.startPos);
				RoadManager.paintRoad(fromTile, toTile, displayRoad);

				// Advances the road's start so the next segment begins at this tileset.
				currentTileset = newTileset ;
			}
		}
		fromTile = TileStore.GetInstance().getHexaTileByCoords(currentTileset.startPos);
		toTile = TileStore.GetInstance().getHexaTileByCoords(targetTileset.startPos);
		RoadManager.paintRoad(fromTile, toTile, displayRoad);

	}

	public HexaTileset createTileset(Vector3 hPosNew, TilesetLibrary.TILESET type, Vector3 coord)
	{
		return createTileset(hPosNew, type, coord, WorldConfig.areaSize) ;
    }

	public HexaTileset createTileset(Vector3 hPosNew, TilesetLibrary.TILESET type, Vector3 coord, int areaSize)
	{
        // The tileset joins the list before its start tile is made, and createTile stores its
        // coords as the tile's parent; an out-of-map position leaves it without a start tile.
        HexaTileset tileset = new HexaTileset(hPosNew, areaSize, coord);
        tilesets.Add(tileset);
		tileset.type = type;
		//gen the startTile
		HexaTile tile = TileStore.GetInstance().createTile(hPosNew, tileset);
		if (tile != null) tile.isPainted = true ;

		return tileset;
	}

	public string getLandIndex(string name, HexaTile tile, string[] tileNameStore) {
		// name and tile are ignored; the result is a random entry of tileNameStore.
		return tileNameStore[RandomConfig.Range(0,tileNameStore.Length)];
	}

	public bool shouldDisplaySprite(string name, HexaTile tile) {
		// Returns true for every input.
		return true ;
	}

	public HexaTileset getHexaTilesetByCoords(Vector3 coords) {
		foreach(HexaTileset tileset in tilesets) {
			// Linear scan; the first tileset with equal coords wins.
			if(tileset.coords == coords)
				return tileset;
		}
		return null;
	}


	public HexaTileset getHexaTileset(Vector3 position) {
		return getHexaTileset(position, false);
	}

	/// <summary>
	/// For each tileset in list order, the start position is checked first; with allTiles, any of
	/// its tileCoords also matches.
	/// </summary>
	public HexaTileset getHexaTileset(Vector3 position, bool allTiles) {
		foreach(HexaTileset tileset in tilesets) {
			if (tileset.startPos == position)
				return tileset;
			if (!allTiles) continue;
			foreach (Vector3 tile in tileset.tileCoords ) {
				if (tile == position)
					return tileset;
			}
		}
		return null;
	}

	public HexaTileset getHexaTilesetByQuestStep(QuestPatternStep fromStep) {
		// A step not in the quest gives index -1, which then matches only a tileset whose
		// questPatternIndex is -1.
		int stepIndex = WorldFloorStore.GetInstance().currentQuest.steps.IndexOf(fromStep);
		foreach(HexaTileset tileset in tilesets) {
			if(tileset.questPatternIndex == stepIndex)
				return tileset;
		}
		return null;
	}
}
