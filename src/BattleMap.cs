/*
 * Builds a hex battlefield as a 2D grid of tile types plus a list of spawn cells. initMap turns
 * currentType into growth radii, obstacle density, indoor size and spawn layout. createMap then
 * runs generateMapStructure, getObstacles and getSpawns in that order, each reading what the
 * previous one left in listTiles, map, sizeX and sizeY. Indoor maps are a trimmed rectangle;
 * outdoor maps are a random chain of overlapping hex areas shifted to non-negative coordinates.
 * Perlin noise turns cells into holes or obstacles only while the walkable tiles stay connected,
 * and spawns are laid out per team on the finished grid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BattleMap{

	public HexaEvent.DIFFICULTY difficulty;
	/// <summary>
	/// Indexed [x, y] with x below sizeX and y below sizeY; rebuilt by createMapArray and replaced
	/// as a whole by getObstacles.
	/// </summary>
	public BattleMap.TypeTileMap[,] map;
	
	
	/// <summary>
	/// Read only on the indoor path, where the castle and tower interior tilesets switch obstacles
	/// off.
	/// </summary>
	public TilesetLibrary.TILESET tileset;


	/// <summary>
	/// Selects the rectangular layout sized by sizeXInside and sizeYInside instead of the random
	/// area chain driven by structureSteps.
	/// </summary>
	public bool isInside = false;

	public enum TYPE{NONE, SMALL_RANDOM, TINY_RANDOM, TINY_LEFT_VS_RIGHT, NORMAL_RANDOM, HIGH_RANDOM, HIGH_LEFT_VS_RIGHT, DARKPALADIN, HIGH_AMBUSH, SMALL_LEFT_VS_RIGHT, NORMAL_LEFT_VS_RIGHT, NORMAL_AMBUSH, SHEAR}
	public BattleMap.TYPE currentType = BattleMap.TYPE.NONE;



	public enum SPAWNTYPE{RANDOM, LEFT_VS_RIGHT, AMBUSH}
	public BattleMap.SPAWNTYPE currentSpawnType= BattleMap.SPAWNTYPE.RANDOM;



	/// <summary>
	/// Radii of the hex areas chained outdoors, in order; the first sits at the origin and each
	/// next centre is placed at a distance equal to the larger of the current and next radius.
	/// </summary>
	public List<BattleMapStructureStep> structureSteps = new List<BattleMapStructureStep>();

	/// <summary>
	/// Grid width and height, set by generateMapStructure and used by the later steps as the extent
	/// of map.
	/// </summary>
	public int sizeX;
	public int sizeY;
	public enum DENSITY{NONE, VERY_LOW, LOW, MEDIUM, HIGH}
	public BattleMap.DENSITY currentDensity;
	/// <summary>
	/// generateMapStructure forces hasHole to false for indoor maps, which removes the hole band in
	/// getObstacles; noObstacle makes getObstacles return at once.
	/// </summary>
	public bool hasHole = true;
	public bool noObstacle = false;
	
	
	public int sizeXInside;
	public int sizeYInside;
	/// <summary>
	/// getSpawns appends here through addSpawn without clearing the list or removing duplicates, so
	/// one cell can carry spawns of both teams.
	/// </summary>
	public List<HexaSpawn> spawns = new List<HexaSpawn>();


	public BattleMap(){
	}



	/// <summary>
	/// Clears structureSteps and fills the layout settings for currentType. NONE matches no case,
	/// so the list stays empty and the previous density, sizes and spawn type are kept. Must run
	/// before createMap for outdoor maps, which read structureSteps[0].
	/// </summary>
	public void initMap(){

		structureSteps.Clear();

		switch(currentType){
			
			case BattleMap.TYPE.SMALL_RANDOM:
			
				// Outdoor chain of radii 2, 1, 1; the indoor size set below is used only when
				// isInside is true.
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				
				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 6;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.RANDOM;
				
			break;
			case BattleMap.TYPE.SMALL_LEFT_VS_RIGHT:
			
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 6;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.LEFT_VS_RIGHT;
				
			break;

			case BattleMap.TYPE.TINY_RANDOM:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.HIGH;
				
				sizeXInside = 8;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.RANDOM;

			break;

			case BattleMap.TYPE.TINY_LEFT_VS_RIGHT:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 8;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.LEFT_VS_RIGHT;

			break;
	

			case BattleMap.TYPE.NORMAL_RANDOM:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 8;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.RANDOM;
		
			break;

			case BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 8;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.LEFT_VS_RIGHT;
		
			break;
			
			case BattleMap.TYPE.NORMAL_AMBUSH:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 8;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.AMBUSH;
		
			break;
			
			case BattleMap.TYPE.DARKPALADIN :
			
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.LOW;
				
				sizeXInside = 8;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.LEFT_VS_RIGHT;
		
			break;
		
		
			// High
		
			case BattleMap.TYPE.HIGH_RANDOM:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 12;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.RANDOM;
		
			break;

			case BattleMap.TYPE.HIGH_LEFT_VS_RIGHT:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 12;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.LEFT_VS_RIGHT;
		
			break;
			
			case BattleMap.TYPE.HIGH_AMBUSH:

				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(2));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));
				structureSteps.Add(new BattleMapStructureStep(1));

				currentDensity = BattleMap.DENSITY.MEDIUM;
				
				sizeXInside = 12;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.AMBUSH;
		
			break;
			
			
			case BattleMap.TYPE.SHEAR :
			
				// A single radius-4 area, so the outdoor map is one hexagon with no jump to
				// another area.
				structureSteps.Add(new BattleMapStructureStep(4));

				currentDensity = BattleMap.DENSITY.LOW;
				
				sizeXInside = 12;
				sizeYInside = 7;
				
				currentSpawnType = BattleMap.SPAWNTYPE.LEFT_VS_RIGHT;
		
			break;
			
		}
	}



	/// <summary>
	/// Walkable tiles of the map: generateMapStructure fills it, getObstacles removes every cell it
	/// turns into a hole or obstacle, and getSpawns picks ally areas from what remains.
	/// </summary>
	public List<HexaTileAreaNode> listTiles = new List<HexaTileAreaNode>();
	/// <summary>
	/// Order matters: getObstacles needs map and listTiles from generateMapStructure, and getSpawns
	/// needs the tile list as trimmed by getObstacles.
	/// </summary>
	public void createMap(){

		GameConfig.DebugLog("Begin battle : "+Time.realtimeSinceStartup);
		
		generateMapStructure();

    	getObstacles();	
    	getSpawns();	
    	
    	GameConfig.DebugLog("Type : "+currentType);
    	GameConfig.DebugLog("Density : "+currentDensity);
    	GameConfig.DebugLog("End battle : "+Time.realtimeSinceStartup);
	}


	/// <summary>
	/// Rebuilds listTiles from scratch, then sets sizeX, sizeY and map; any earlier tile list is
	/// discarded.
	/// </summary>
	public void generateMapStructure(){
	
		
		
		listTiles = new List<HexaTileAreaNode>();

		if(isInside){
		
			sizeX = sizeXInside;
			sizeY = sizeYInside;
			
			for(int i = 0 ; i < sizeX ; ++ i){
				for(int e = 0 ; e < sizeY ; ++ e){
			
					// Skips the four corners and the odd rows of the last column, leaving that
					// column staggered. Example 8×7: column 7 keeps rows 2 and 4 only.
					if(i == 0 && e == 0) continue;
					if(i == 0 && e == (sizeY-1)) continue;
					if(i == (sizeX-1) && e == 0) continue;
					if(i == (sizeX-1) && e == (sizeY-1)) continue;
					if(i == (sizeX-1) && e%2 != 0) continue;
					
					listTiles.Add( new HexaTileAreaNode(new Vector3(i, e, 0)) );
				}
			}




			if(tileset == TilesetLibrary.TILESET.CASTLE_INTERIOR || tileset == TilesetLibrary.TILESET.TOWER_INTERIOR){
				noObstacle = true;
			}
		
	
			// Indoor maps never get holes.
			hasHole = false;

			// map is built before the trimming below, so cells removed from listTiles only stay
			// Walkable in map, while those also set to OutOfMap leave both.
			createMapArray();

			// i advances only when nothing was removed, because RemoveAt shifts the next tile into
			// slot i. Example 8×7: (0,5), (0,4), (6,5), (7,4) and the whole row y=6 leave
			// listTiles only; (0,2), (0,1), (1,0), (6,0), (6,1) and (7,2) are also marked
			// OutOfMap.
			for (int i = 0; i < listTiles.Count;) {
				
				if (listTiles[i].position.x == 0 && listTiles[i].position.y == sizeY - 2) {

					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == 0 && listTiles[i].position.y == sizeY - 3) {

					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == sizeX - 2 && listTiles[i].position.y == sizeY - 2) {

					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == sizeX - 1 && listTiles[i].position.y == sizeY - 3) {

					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == 0 && listTiles[i].position.y == 2) {

					map[(int)listTiles[i].position.x, (int)listTiles[i].position.y] = BattleMap.TypeTileMap.OutOfMap;
					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == 0 && listTiles[i].position.y == 1) {

					map[(int)listTiles[i].position.x, (int)listTiles[i].position.y] = BattleMap.TypeTileMap.OutOfMap;
					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == 1 && listTiles[i].position.y == 0) {

					map[(int)listTiles[i].position.x, (int)listTiles[i].position.y] = BattleMap.TypeTileMap.OutOfMap;
					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == sizeX - 2 && listTiles[i].position.y == 0) {

					map[(int)listTiles[i].position.x, (int)listTiles[i].position.y] = BattleMap.TypeTileMap.OutOfMap;
					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == sizeX - 2 && listTiles[i].position.y == 1) {

					map[(int)listTiles[i].position.x, (int)listTiles[i].position.y] = BattleMap.TypeTileMap.OutOfMap;
					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.x == sizeX - 1 && listTiles[i].position.y == 2) {

					map[(int)listTiles[i].position.x, (int)listTiles[i].position.y] = BattleMap.TypeTileMap.OutOfMap;
					listTiles.RemoveAt(i);

				} else if (listTiles[i].position.y == sizeY - 1) {
					
					listTiles.RemoveAt(i);
					
				} else

					i++;
			}

		} else {

			List<Vector3> positions = new List<Vector3>();
		
			Vector3 currentPos = Vector3.zero;
			
			// Radius of the first area; structureSteps must hold at least one step here.
			int sizeStep = structureSteps[0].radius;
			
			int sizeStep2 = 0;
			if (structureSteps.Count > 1) {
				sizeStep2 = structureSteps[1].radius;
			}
			

			
			for(int i = 0 ; i < structureSteps.Count ; i++) {
			
				
			
				// Builds the hex area of radius sizeStep around currentPos; map itself is only
				// rebuilt after the whole walk, at the end of this branch.
				HexaTileArea _area = new HexaTileArea();
			    _area.startPos = currentPos;
			    _area.areaRange = sizeStep;
			    _area.checkInMap = false;
			    _area.returnStart = true;
			    _area.refresh(true);


			    for(int e = 0 ; e < _area.allowedTiles.Count ; ++ e){
			        
			        

			        // Linear scan on x and y so overlapping areas add each coordinate once; cost
			        // grows with tile count times area size.
			        bool existe = false;
			        foreach(HexaTileAreaNode t_node in listTiles){
			            
			            if(_area.allowedTiles[e].position.x == t_node.position.x && _area.allowedTiles[e].position.y == t_node.position.y){
			                existe = true;
			                break;
			            }
			        }
			        
			        if(existe == false){
			            
			            listTiles.Add(_area.allowedTiles[e]);
			            
			        }
			    }

			    
			    positions.Add(currentPos);

				// Radius of the next area, or 0 after the last one.
				sizeStep2 = 0;
				if(structureSteps.Count > i+1){
					sizeStep2 = structureSteps[ i+1 ].radius;
				}
				
				
				
				// Jumps from the last centre in a random direction by max(current, next radius)
				// until it lands on an unused centre; _cleanBort is always false, so the first
				// unused position ends the loop. Example radii 2, 1, 1: jumps of 2, 1 and 1
				// (max(1, 0)); the last jump happens but no area is built there.
				bool t_boolLoop = true;
				while(t_boolLoop) {
				
				

					int max = sizeStep;
					if (sizeStep2 > sizeStep) {
						max = sizeStep2;
					}
					
					
				
					HexaTool.neighboorPos direction = EnumUtils.random<HexaTool.neighboorPos>();
					currentPos = HexaTool.getNeighboorPosition(direction, positions[positions.Count-1], max);
		

					if(positions.Contains(currentPos) == false){

						// METHODE TEST But : nettoyer les bords
						bool _cleanBort = false;
						
						if(_cleanBort == false){
							t_boolLoop = false;
						}
					}						
				}
				
				
				// The next area uses the radius looked up above.
				sizeStep = sizeStep2;
			}
				
	



			// Most negative x and y (0 when none is negative), used to shift every tile into array
			// range.
			int minX = 0;
			int minY = 0;

			
	
			foreach(HexaTileAreaNode t_node in listTiles){


				if(t_node.position.x < 0 && t_node.position.x < minX){
					minX = (int) t_node.position.x;
				}
				
				if(t_node.position.y < 0 && t_node.position.y < minY){
					minY = (int) t_node.position.y;
				}
			}
			
			// Odd offsets are pushed one further down to an even value, so the shift keeps every
			// coordinate's odd/even parity. C# % keeps the sign: -3 % 2 is -1, minX becomes -4 and
			// a tile at x=-3 moves to 1.
			if(minX%2 != 0){
				minX -= 1;
			}
			
			if(minY%2 != 0){
				minY -= 1;
			}


			// Each size ends one past the largest shifted coordinate; tiles at x = 0..7 give sizeX
			// 8.
			sizeX = 0;
			sizeY = 0;
			
			foreach(HexaTileAreaNode t_node in listTiles){
				
				t_node.position = new Vector3(t_node.position.x - minX, t_node.position.y - minY, 0);
				
				if((int) t_node.position.x >= sizeX){
					sizeX = (int) t_node.position.x+1;
				}
				
				if((int) t_node.position.y >= sizeY){
					sizeY = (int) t_node.position.y+1;
				}
			}
			

			createMapArray();
			
		}
	}

	
	/// <summary>
	/// Allocates map from sizeX and sizeY, fills it with OutOfMap and marks each listTiles position
	/// Walkable; every node must already lie within 0..sizeX-1 and 0..sizeY-1.
	/// </summary>
	public void createMapArray(){
		
		
		map = new BattleMap.TypeTileMap[sizeX, sizeY];
		
		for(int x = 0; x < sizeX ; ++ x) {
			for(int y = 0 ; y < sizeY ; ++ y) {
				map[x,y] = BattleMap.TypeTileMap.OutOfMap;
			}
		}
		
		foreach(HexaTileAreaNode node in listTiles){
			
			map[ (int) node.position.x, (int) node.position.y ] = BattleMap.TypeTileMap.Walkable;
			
			
		}
		
	}


	/// <summary>
	/// Works on a copy so map is replaced only after every cell is decided.
	/// </summary>
	public void getObstacles(){
	
		if(noObstacle) return;
	
		
		BattleMap.TypeTileMap[,] tempMap = new BattleMap.TypeTileMap[sizeX, sizeY];
	
		for(int i = 0; i < sizeX ; ++ i) {
			for(int e = 0 ; e < sizeY ; ++ e) {
				tempMap[i,e] = map[i,e];
			}
		}
	
		
		// Noise below A becomes a hole and above B an obstacle; higher density widens both bands.
		// Example MEDIUM: below 0.15 hole, above 0.7 obstacle, in between walkable. NONE keeps the
		// 0 and 1 defaults.
		float _valueProutChihuahuaA = 0;
		float _valueProutChihuahuaB = 1;
		
		if(currentDensity == BattleMap.DENSITY.VERY_LOW){
			
			_valueProutChihuahuaA = 0.1F;
			_valueProutChihuahuaB = 0.9F;
			
		} else if(currentDensity == BattleMap.DENSITY.LOW){
			
			_valueProutChihuahuaA = 0.1F;
			_valueProutChihuahuaB = 0.8F;
			
		} else if(currentDensity == BattleMap.DENSITY.MEDIUM){
			
			_valueProutChihuahuaA = 0.15F;
			_valueProutChihuahuaB = 0.7F;
			
		} else if(currentDensity == BattleMap.DENSITY.HIGH){
			
			_valueProutChihuahuaA = 0.2F;
			_valueProutChihuahuaB = 0.65F;
			
		} 
		
		if(hasHole == false){
			_valueProutChihuahuaA = 0;
		}

		// Random offset into the noise field, so each battle samples a different pattern.
		int seedt = RandomConfig.Range(0, 1000000);
		// Tile count before any removal; conversion stops once half of them are gone.
		int sizeCheckEffects = listTiles.Count;
		
		
			for(int i = 0; i < sizeY ; ++ i) {
				for(int e = 0 ; e < sizeX ; ++ e) {
					
					if(tempMap[e,i] == BattleMap.TypeTileMap.OutOfMap){
						continue;
					}
					
					// This break leaves only the inner loop, so each later row reaches its first
					// in-map cell and breaks again. Example: with 40 tiles it stops when 20
					// remain.
					if(listTiles.Count <= Mathf.RoundToInt(sizeCheckEffects/2f)) break; // On arrête si la liste des tiles est a moins de la moitié
	
					
					//R = random, P = pattern
					float R = seedt + ((e / (float)sizeX) * 5);
					// Sampling spans 5 noise units across each axis from the seed; e=4 on an
					// 8-wide map gives seedt + 2.5.
					float P = seedt + ((i / (float)sizeY) * 5);
					
					float number = Mathf.PerlinNoise(R, P);
					bool setDone = false;
					
					// The two bands cannot overlap, since A is below B for every density.
					BattleMap.TypeTileMap _type = BattleMap.TypeTileMap.Hole;
					if(number < _valueProutChihuahuaA) {
						
						_type = BattleMap.TypeTileMap.Hole;
						setDone = true;
						
					}
					
					if(number > _valueProutChihuahuaB) {

						_type = BattleMap.TypeTileMap.Obstacle;
						setDone = true;
					}
					
					if(setDone == true){

						// pour check si c'est pas vide
						// en gros on supprime du tableau les case a supprimer et on regarde si c'est toujours pas vide
						foreach(HexaTileAreaNode s_node in listTiles){
							if(s_node.position.x == e && s_node.position.y == i){
								listTiles.Remove(s_node);
								break;
							}
						}
						
						// Flood-fills from the first remaining tile over listTiles with range
						// 1000; if it reaches every tile, taking (e,i) out did not split the
						// walkable area and the change is kept.
						HexaTileArea _area = new HexaTileArea();
					    _area.startPos = listTiles[0].position;
					    _area.areaRange = 1000;
					   _area.returnStart = true;
					    _area.checkInMap = false;
					    _area.searchTiles = listTiles;
					    _area.refresh();
						
						if(_area.allowedTiles.Count == listTiles.Count) {
							tempMap[e,i] = _type;
						continue;
					} else {



						// The removal would disconnect the map: the tile goes back, at the end of
						// listTiles, and the cell falls through to Walkable.
						listTiles.Add(new HexaTileAreaNode(new Vector3(e, i, 0)));
						
					}
					
				}
				
				// Reached by cells with no noise match and by rejected ones.
				tempMap[e,i] = BattleMap.TypeTileMap.Walkable;
				
			}
		}
		
		
		map = tempMap;
		
	}



	/// <summary>
	/// Reads listTiles as left by getObstacles, so ally areas in RANDOM and AMBUSH use only
	/// walkable, connected tiles; the team rectangles use raw coordinates and rely on addSpawn only
	/// for bounds.
	/// </summary>
	public void getSpawns(){

		switch(currentSpawnType){
			
			case BattleMap.SPAWNTYPE.RANDOM :
	
				// RANDOM // OK
				// Pour tous les spawns ennemies sont Rouges et alliés Bleus
				for(int i = 0; i < sizeX ; ++ i) {
					for(int e = 0 ; e < sizeY ; ++ e) {
						
						// Every in-bounds cell, including holes, obstacles and OutOfMap cells,
						// gets a Red spawn.
						addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Red, 0, BattleConfig.SpawnUnitType.Both));
					}
				}
				
				// Tries random centres until the radius-2 area over walkable tiles holds at least
				// as many tiles as the army has units, then makes each of those tiles a Blue
				// spawn.
				bool t_boolLoop = true;
				while(t_boolLoop) {
					
					HexaTileAreaNode area = listTiles[RandomConfig.Range(0, listTiles.Count)];
					
					HexaTileArea areaRandomSpawn = new HexaTileArea();
				    areaRandomSpawn.startPos = area.position;
				    areaRandomSpawn.areaRange = 2;
				    areaRandomSpawn.returnStart = true;
				    areaRandomSpawn.checkInMap = false;
				    areaRandomSpawn.searchTiles = listTiles;
				    areaRandomSpawn.refresh();
					
					if(areaRandomSpawn.allowedTiles.Count >= Army.GetInstance().units.Count){
						
						foreach(HexaTileAreaNode node in areaRandomSpawn.allowedTiles){
							addSpawn(new HexaSpawn (node.position, Team.Name.Blue, 0, BattleConfig.SpawnUnitType.Both));
							t_boolLoop = false;
						}
					}
				} 
				
				
				break;
			
			case BattleMap.SPAWNTYPE.LEFT_VS_RIGHT :
				
				Team.Name t_ally = Team.Name.Red;
				Team.Name t_ennemy = Team.Name.Blue;
				
				// Coin flip deciding which team takes which side.
				if(RandomConfig.Range(0, 2) == 0){
					t_ally = Team.Name.Blue;
					t_ennemy = Team.Name.Red;
				}
				
				
				// Wide maps split by column, tall ones by row. Example sizeX 12: t_ally gets
				// columns 6..11 (12 minus RoundToInt(6)), t_ennemy columns 1..3, and columns 0, 4
				// and 5 get neither.
				if(sizeX >= sizeY){
					
					for(int i = 0; i < sizeX ; ++ i) {
						for(int e = 0 ; e < sizeY ; ++ e) {
							
							if(i >= (sizeX-Mathf.RoundToInt(sizeX/2f)) && i < sizeX) {
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), t_ally, 0, BattleConfig.SpawnUnitType.Both));
							}
							
							if(i <= 3 && i > 0){
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), t_ennemy, 0, BattleConfig.SpawnUnitType.Both));
							}
						}
					}
				} else {
					
					// On tall maps the sides swap: t_ally takes rows 1..3 and t_ennemy the upper
					// half.
					for(int e = 0 ; e < sizeY ; ++ e) {
						for(int i = 0; i < sizeX ; ++ i) {
							
							if(e <= 3 && e > 0){
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), t_ally, 0, BattleConfig.SpawnUnitType.Both));
							}
							
							if(e >= (sizeY-Mathf.RoundToInt(sizeY/2f)) && e < sizeY) {
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), t_ennemy, 0, BattleConfig.SpawnUnitType.Both));
							}
						}
					}
				}
				
				
				break;
				
				
			case BattleMap.SPAWNTYPE.AMBUSH :
				
				bool _addedSpawnAllies = false;

				// Radius-1 area over walkable tiles around the cell one before the rounded middle
				// on each axis; if it holds enough tiles for the army it becomes the Blue spawn.
				// Example 12×7: centre (5, 3).
				HexaTileArea areaSpawn = new HexaTileArea();
			    areaSpawn.startPos = new Vector3(Mathf.RoundToInt(sizeX/2f)-1, Mathf.RoundToInt(sizeY/2f)-1, 0);
			    areaSpawn.areaRange = 1;
			    areaSpawn.returnStart = true;
			    areaSpawn.checkInMap = false;
			    areaSpawn.searchTiles = listTiles;
			    areaSpawn.refresh();
				
				if(areaSpawn.allowedTiles.Count >= Army.GetInstance().units.Count){
					
					foreach(HexaTileAreaNode node in areaSpawn.allowedTiles){
						addSpawn(new HexaSpawn (node.position, Team.Name.Blue, 0, BattleConfig.SpawnUnitType.Both));
						_addedSpawnAllies = true;
					}
				}
				
			
				// Red spawns on the first and last three columns; if the area above was too small,
				// Blue falls back to the three middle columns over every row. Example 12×7: Red on
				// 0..2 and 9..11, fallback Blue on 5..7.
				if(sizeX >= sizeY){
					
					for(int i = 0; i < sizeX ; ++ i) {
						for(int e = 0 ; e < sizeY ; ++ e) {

							if(i >= (sizeX-3)) {
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Red, 0, BattleConfig.SpawnUnitType.Both));
							}
							
							if(_addedSpawnAllies == false && i >= (Mathf.RoundToInt(sizeX/2f)-1) && i <= (Mathf.RoundToInt(sizeX/2f)+1)){
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Blue, 0, BattleConfig.SpawnUnitType.Both));
							}
							
							if(i <= 2){
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Red, 0, BattleConfig.SpawnUnitType.Both));
							}
						}
					}
				} else {
					
					// Same layout along rows for tall maps.
					for(int e = 0 ; e < sizeY ; ++ e) {
						for(int i = 0; i < sizeX ; ++ i) {
							
							if(e >= (sizeY-3)) {
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Red, 0, BattleConfig.SpawnUnitType.Both));
							}
							
							if(_addedSpawnAllies == false && e >= (Mathf.RoundToInt(sizeY/2f)-1) && e <= (Mathf.RoundToInt(sizeY/2f)+1)){
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Blue, 0, BattleConfig.SpawnUnitType.Both));
							}
							
							if(e <= 2){
								addSpawn(new HexaSpawn (new Vector3(i, e, 0), Team.Name.Red, 0, BattleConfig.SpawnUnitType.Both));
								
							}
						}
					}
				}
				
				break;
				
		}

	}
	
	/// <summary>
	/// Drops spawns outside the map array only; tile type is not checked, so obstacle or OutOfMap
	/// cells can hold spawns.
	/// </summary>
	public void addSpawn(HexaSpawn spawn){
		
		if((int) spawn.position.x < 0 || (int) spawn.position.x >= map.GetLength(0) || (int) spawn.position.y < 0 || (int) spawn.position.y >= map.GetLength(1)) {
			return;
		}
		
		spawns.Add(spawn);
	}
	
	
	/// <summary>
	/// Example: sizeX 12 gives RoundToInt(4.8) = 5.
	/// </summary>
	public int getRangeSpawnEnemies(){
		
		if(sizeX <= 7) {
			return 2;
		} else if(sizeX <= 9) {
			return 3;
		} else {
			return Mathf.RoundToInt(sizeX/2.5F);
		}
	}

	/// <summary>
	/// Marks the two left corners; on odd widths also the right column's corners and its odd rows,
	/// the same cells the indoor grid skips.
	/// </summary>
	public void deleteOutOfBounds(){

		map[0, 0] = BattleMap.TypeTileMap.OutOfMap;
		map[0, sizeY-1] = BattleMap.TypeTileMap.OutOfMap;
		if(sizeX % 2 != 0){
			map[sizeX-1, 0] = BattleMap.TypeTileMap.OutOfMap;
			for(int i = 0; i < sizeY ; ++ i) {
				if(i %2 != 0) {
					map[sizeX-1, i] = BattleMap.TypeTileMap.OutOfMap;
				}
			}
			map[sizeX-1, sizeY-1] = BattleMap.TypeTileMap.OutOfMap;
		}
		
	}

	/// <summary>
	/// Viewport point two tiles left of and four below the battle offset, pulled back by a quarter
	/// cell width and half a cell height converted from pixels to meters.
	/// </summary>
	public Vector3 getBoundsBottomLeft() {
		
		Vector3 t_pos = HexaTransform.tileToViewPort( new Vector3(BattleConfig.offsetBattle.x-2, BattleConfig.offsetBattle.y-4, 0) );
		t_pos.x -= HexaConfig.cellSize.x/HexaConfig.pixelsPerMeter/4;
		t_pos.y -= HexaConfig.cellSize.y/HexaConfig.pixelsPerMeter/2;
		return t_pos;
	}
	
	/// <summary>
	/// Opposite corner, sizeX+1 and sizeY+4 tiles past the offset, with the same quarter-cell shift
	/// on x only.
	/// </summary>
	public Vector3 getBoundsTopRight() {
		
		
		Vector3 t_pos = HexaTransform.tileToViewPort(BattleConfig.offsetBattle + new Vector3(sizeX+1, sizeY+4, 0));
		t_pos.x -= HexaConfig.cellSize.x/HexaConfig.pixelsPerMeter/4;
		
		return t_pos;
	}

	public int getMaximumHole(){
		return Mathf.RoundToInt(sizeX/2f);
	}

	/// <summary>
	/// Example 12×7: offset + (5, 4).
	/// </summary>
	public Vector3 getCameraCenter(){
		
		Vector3 pos = BattleConfig.offsetBattle + new Vector3((Mathf.RoundToInt(sizeX/2f)-1), Mathf.RoundToInt(sizeY/2f), 0);
		
		return pos;
	}

	public Vector3 getOffsetMap(){
		return BattleConfig.offsetBattle;
	}
	public Vector3 getOffsetMapPosition(){
		return HexaTransform.tileToViewPort(BattleConfig.offsetBattle);
	}

	
	/// <summary>
	/// Cell states stored in map.
	/// </summary>
	public enum TypeTileMap{Walkable, Obstacle, Deco, OutOfMap, Hole};
}



	/// <summary>
	/// One area of the outdoor chain; radius is its hex range and also sets the jump to the next
	/// centre.
	/// </summary>
	public class BattleMapStructureStep{
		public int radius;
		public BattleMapStructureStep(int _radius){
			radius = _radius;
		}
	}
