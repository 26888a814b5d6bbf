/*
 * Builds one floor's layout as a list of QuestPatternStep objects on a small hex grid, then fills
 * those steps with events, enemies and tileset choices. setupPattern resets all lists, creates an
 * 8x8 byte grid in which only the cells from mapLeft to mapRight-1 and from mapBottom to mapTop-1
 * are walkable, and configures a pathfinder over that grid. It then runs the stages in a fixed
 * order: start, exit, castle, necropolis, blocked cells, buildings, roads, events, tilesets and
 * map enemies. Each stage reads positions that earlier stages stored in fields. Positions are kept
 * as basic (x,y) cells for the pathfinder and converted through letterCoords into tileset
 * coordinates before being stored on a step. Most stages are virtual, so a subclass can replace
 * one stage and keep the order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Algorithms;

[Serializable]
public class Quest
{
	protected GameConfig.FloorType floorType;
	public int floorNb;
	public EventExit exit;
	/// <summary>
	/// Number of fights placed inside buildings by setEvents. The number of wandering map enemies
	/// is nbEnemiesInFloorOnMap, which initEvents uses.
	/// </summary>
	public int nbEnemiesInFloor;
	public int nbEnemiesInFloorOnMap;
	public bool enemiesByNightAdded = false;
	[NonSerialized]
	public byte[,] map;
	[NonSerialized]
	IPathFinder pathFinder;
	public List<QuestPatternStep> steps = new List<QuestPatternStep>();
	public List<QuestPatternStep> enemiesByNight = new List<QuestPatternStep>(); // predefinition of the steps where there is a night combat.
	public List<EventEnemy> enemiesByNightPool = new List<EventEnemy>();
	/// <summary>
	/// Number of blocked cells setBlockeds places. Zero skips the stage entirely.
	/// </summary>
	public int blockedTotal;
	/// <summary>
	/// How many adjacent candidates in a row setBlockeds may reject before it accepts a cell that
	/// touches an existing block.
	/// </summary>
	public int nbTriesToAvoidBlockedMax;
	/// <summary>
	/// Number of building cells setBuildings places. Unlike blocked cells, they do not change the
	/// walkable grid.
	/// </summary>
	public int buildingTotal;
	public int nbTriesToAvoidNeighboorsMax;
	/// <summary>
	/// Building pools, each with an id list and an nbPerFloor quota. getRandomEvent shuffles this
	/// list in place and draws from it.
	/// </summary>
	public List<QuestBuildingSettings> buildingsAvailable = new List<QuestBuildingSettings>();
	/// <summary>
	/// Every event id placed so far on this floor. countBuildings compares it with each building's
	/// quota.
	/// </summary>
	public List<EventLibrary.EVT_ID> eventsInFloor = new List<EventLibrary.EVT_ID>();
	public List<HexaEvent> startEvents = new List<HexaEvent>();
	public List<HexaEvent> endEvents = new List<HexaEvent>();
	[OptionalField]
	public List<string> enemiesAvailable = new List<string>();
	[OptionalField]
	public List<string> enemiesAvailableOnMap = new List<string>();
	/// <summary>
	/// The walkable bounds are half-open: left and bottom are included, right and top are excluded.
	/// With the defaults, x runs from 1 to 5 and y from 1 to 7 inside the 8x8 grid.
	/// </summary>
	public int mapBottom = 1;
	public int mapTop = 8;
	[OptionalField]
	public int mapLeft = 1;
	[OptionalField]
	public int mapRight = 6;
	public SerializableVector3 startPos = Vector3.zero;
	public List<SerializableVector3> endsPos = new List<SerializableVector3>();
	[OptionalField]
	public SerializableVector3 endPos = Vector3.zero;
	[OptionalField]
	public SerializableVector3 castlePos = Vector3.zero;
	[OptionalField]
	public SerializableVector3 vortexPos = Vector3.zero;
	public List<SerializableVector3> blockedPos = new List<SerializableVector3>();
	public List<SerializableVector3> buildingPos = new List<SerializableVector3>();
	public bool warpFloor = true;
	/// <summary>
	/// When this list is non-empty, setEndsPos picks the exit from it at random. Otherwise the exit
	/// goes to the top-right walkable corner.
	/// </summary>
	public List<SerializableVector3> endPosAvailable = new List<SerializableVector3>();
	[OptionalField]
	public List<List<QuestPatternStep>> roadExit = new List<List<QuestPatternStep>>(); // To avoid road pass through the end door.
	[OptionalField]
	public List<SerializableVector3> roadsStartToEnd = new List<SerializableVector3>();
	[DoNotSerialize]
	public QuestPatternStep tavernStep;
	/// <summary>
	/// Pool used by getTileset whenever a step or the exit needs a random fallback tileset.
	/// </summary>
	public List<TilesetLibrary.TILESET> availableTileset = new List<TilesetLibrary.TILESET>();
	[OptionalField]
	public bool onlyHardEnemies = false;
	
	
	/// <summary>
	/// Converts a two-letter code into tileset coordinates. The first letter comes from basic x and
	/// the second from basic y, so "BB" (basic 1,1) maps to (1,0). Only first letters B to F appear
	/// as keys. Any other code yields Vector3.zero in getTilesetCoords.
	/// </summary>
	[NonSerialized]
	public static Dictionary<string, Vector3> letterCoords =
	new Dictionary<string, Vector3>
	{
		{"BB", new	Vector3(1,	0)},
		{"BC", new	Vector3(2,	1)},
		{"BD", new	Vector3(3,	2)},
		{"BE", new	Vector3(4,	3)},
		{"BF", new	Vector3(5,	4)},
		{"BG", new	Vector3(6,	5)},
		{"BH", new	Vector3(7,	6)},
		{"BI", new	Vector3(8,	7)},
		{"BJ", new	Vector3(9,	8)},
		{"BK", new	Vector3(10,	9)},
		{"BL", new	Vector3(11,	10)},
		{"BM", new	Vector3(12,	11)},
		{"BN", new	Vector3(13,	12)},
		{"CB", new	Vector3(2,	0)},
		{"CC", new	Vector3(3,	1)},
		{"CD", new	Vector3(4,	2)},
		{"CE", new	Vector3(5,	3)},
		{"CF", new	Vector3(6,	4)},
		{"CG", new	Vector3(7,	5)},
		{"CH", new	Vector3(8,	6)},
		{"CI", new	Vector3(9,	7)},
		{"CJ", new	Vector3(10,	8)},
		{"CK", new	Vector3(11,	9)},
		{"CL", new	Vector3(12,	10)},
		{"CM", new	Vector3(13,	11)},
		{"DB", new	Vector3(2,	-1)},
		{"DC", new	Vector3(3,	0)},
		{"DD", new	Vector3(4,	1)},
		{"DE", new	Vector3(5,	2)},
		{"DF", new	Vector3(6,	3)},
		{"DG", new	Vector3(7,	4)},
		{"DH", new	Vector3(8,	5)},
		{"DI", new	Vector3(9,	6)},
		{"DJ", new	Vector3(10,	7)},
		{"DK", new	Vector3(11,	8)},
		{"DL", new	Vector3(12,	9)},
		{"DM", new	Vector3(13,	10)},
		{"DN", new	Vector3(14,	11)},
		{"EB", new	Vector3(3,	-1)},
		{"EC", new	Vector3(4,	0)},
		{"ED", new	Vector3(5,	1)},
		{"EE", new	Vector3(6,	2)},
		{"EF", new	Vector3(7,	3)},
		{"EG", new	Vector3(8,	4)},
		{"EH", new	Vector3(9,	5)},
		{"EI", new	Vector3(10,	6)},
		{"EJ", new	Vector3(11,	7)},
		{"EK", new	Vector3(12,	8)},
		{"EL", new	Vector3(13,	9)},
		{"EM", new	Vector3(14,	10)},
		{"FB", new	Vector3(3,	-2)},
		{"FC", new	Vector3(4,	-1)},
		{"FD", new	Vector3(5,	0)},
		{"FE", new	Vector3(6,	1)},
		{"FF", new	Vector3(7,	2)},
		{"FG", new	Vector3(8,	3)},
		{"FH", new	Vector3(9,	4)},
		{"FI", new	Vector3(10,	5)},
		{"FJ", new	Vector3(11,	6)},
		{"FK", new	Vector3(12,	7)},
		{"FL", new	Vector3(13,	8)},
		{"FM", new	Vector3(14,	9)},
		{"FN", new	Vector3(15,	10)}
	};
	
	public virtual void setup()
	{
	}
	
	
	
	/// <summary>
	/// Each call asks the store again, so every getFloor() call below reads whatever floor is
	/// current at that moment.
	/// </summary>
	public static WorldFloor getFloor()
	{
		return WorldFloorStore.GetInstance().getFloorCurrent();
	}
	
	/// <summary>
	/// Runs before the grid exists. It only builds the exit event that setEvents later puts on the
	/// exit step.
	/// </summary>
	public virtual void setFixedEvents()
	{
		setEvtsExit();
	}
		
	/// <summary>
	/// The lists are replaced with new instances, not reused. When setPathsTo fails, it calls
	/// setupPattern again from inside this method, and that nested run must start from empty state.
	/// </summary>
	public virtual void setupPattern()
	{
		steps = new List<QuestPatternStep>();
		enemiesByNight = new List<QuestPatternStep>();
		enemiesByNightPool = new List<EventEnemy>();
		eventsInFloor = new List<EventLibrary.EVT_ID>();
		startEvents = new List<HexaEvent>();
		endEvents = new List<HexaEvent>();
		blockedPos = new List<SerializableVector3>();
		buildingPos = new List<SerializableVector3>();
		roadExit = new List<List<QuestPatternStep>>();
		setFixedEvents();
		
		blockedPos.Clear();
		buildingPos.Clear();
		
		map = new byte[8,8];
		
		//start with all unwalkable
		pathFinder = new PathFinderFastTileset(map);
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
		
		// border area must not be used
		for(var i = 0; i < map.GetLength(0); i++)
		{
        	for(var j = 0; j < map.GetLength(1); j++)
			{
            	map[i,j] = 0;
       		}
    	}
		
		//make the mapLeft-mapBottom - mapRight-mapTop area walkable
		for(var i = mapLeft; i < mapRight; i++)
		{
        	for(var j = mapBottom; j < mapTop; j++)
			{
				map[i,j] = 1; //walkable
       		}
    	}
		
		// The order matters. Blocked-cell checks need start, exit, castle and vortex positions.
		// Buildings must avoid blocked cells. Roads need the buildings. Events and tilesets need
		// the roads' steps.
		setStartPos();
		setEndsPos();
		setCastlesPos();
		setNecropolisPos();
		setBlockeds();
		setBuildings();
		// On failure, setPathsTo has already regenerated the whole floor through a nested
		// setupPattern. Stopping here keeps the later stages from running a second time on top of
		// it.
		if(!setPaths())return;
		setEvents();
		setTilesets();
		initEvents();
	}
	
	/// <summary>
	/// Places nbEnemiesInFloorOnMap wandering enemies. The first goes on a step along the
	/// start-to-exit road, or on the exit step when floorID is 1; the rest go on random free steps.
	/// Difficulty alternates by index: even is HARD and odd is EASY, so three enemies give HARD,
	/// EASY, HARD. Floor 1 forces EASY, and onlyHardEnemies is applied last, so it wins over both.
	/// Each class name in enemiesAvailableOnMap must resolve through Type.GetType for Activator to
	/// create it. A null step drops the enemy.
	/// </summary>
	public virtual void initEvents()
	{
		if(WorldConfig.disableEnemies)return;
		
		// disabled in floor slow enemy progression
		if(!GameConfig.HAS_ENEMIES)
		{
			nbEnemiesInFloorOnMap = 0;
		}
		
		for(int a = 0 ; a < nbEnemiesInFloorOnMap ; a ++)
		{
			QuestPatternStep stepCurrent = getAvailableEnemyStepInit();
			if(a == 0) stepCurrent = getAvailableStartToEndStep();
			if(a == 0 && getFloor().floorID == 1) stepCurrent = getEndPosStep();
			string nameClassEnemy = (string)enemiesAvailableOnMap[RandomConfig.Range(0, enemiesAvailableOnMap.Count)];
			EventEnemy evtEnemy = (EventEnemy)Activator.CreateInstance(Type.GetType(nameClassEnemy));
			evtEnemy.difficulty = HexaEvent.DIFFICULTY.EASY;
			if(a % 2 == 0)
			{
				evtEnemy.difficulty = HexaEvent.DIFFICULTY.HARD;
			}
			else
			{
				evtEnemy.difficulty = HexaEvent.DIFFICULTY.EASY;
			}
			if(WorldFloorStore.GetInstance().floorCurrent == 1)evtEnemy.difficulty = HexaEvent.DIFFICULTY.EASY;
			
			if(onlyHardEnemies == true) evtEnemy.difficulty = HexaEvent.DIFFICULTY.HARD;
			Debug.LogWarning("AddEnemy generate map");
			if(stepCurrent != null) stepCurrent.hEventEnemy.Add(evtEnemy);
		}
	}
	
	/// <summary>
	/// A null result from the pathfinder becomes an empty list. Every caller tests Count == 0 to
	/// mean "unreachable".
	/// </summary>
	public List<SerializableVector3> getPath(Vector3 start, Vector3 end)
	{
		
		List<PathFinderNode> path = pathFinder.FindPath(start, end);
		List<SerializableVector3> extracted = new List<SerializableVector3>();
		if(path != null)
		{
			foreach(PathFinderNode node in path)
			{
				extracted.Add(new Vector3(node.X, node.Y));
			}
		}
		
		return extracted;
	}
	
	/// <summary>
	/// Index 0 gives "A" and 25 gives "Z". An index of 26 or more gives an empty string, and a
	/// negative index throws from the string indexer.
	/// </summary>
	private static String getColumnName(int index)
	{
		if (index >= "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length)
		{
			return string.Empty;
		}

		return "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[index].ToString();
	}
	
	/// <summary>
	/// Casts each component to int. For example, (2,3) becomes "C" + "D" = "CD".
	/// </summary>
	public static string getCodeFromCoord(Vector3 coord)
	{
		string letters = getColumnName((int)coord.x) + getColumnName((int)coord.y);
		return letters;
	}
	
	/// <summary>
	/// Basic to tileset coordinates, going through the letter code. For example, (2,3) becomes
	/// "CD", which becomes (4,2).
	/// </summary>
	public static Vector3 getTilesetCoords(Vector3 coords)
	{
		return getTilesetCoords(getCodeFromCoord(coords));
	}
	
	/// <summary>
	/// Reverse lookup by linear scan of letterCoords. For example, (4,2) finds "CD" and returns
	/// basic (2,3). A value that is not in the table returns Vector3.zero.
	/// </summary>
	public static Vector3 getCoordsByTilset(Vector3 coords)
	{
		foreach(KeyValuePair<string, Vector3> kvp in letterCoords)
		{
			if(kvp.Value == coords)
			{
				return getBasicCoords(kvp.Key);
			}
		}
		return Vector3.zero;
	}
	
	/// <summary>
	/// Codes outside the table all collapse to Vector3.zero, so distinct off-table cells cannot be
	/// told apart afterwards.
	/// </summary>
	public static Vector3 getTilesetCoords(string letters)
	{
		if(letterCoords.ContainsKey(letters))
			return letterCoords[letters];
		else
			return Vector3.zero;
	}
	
	/// <summary>
	/// The coordinate must appear in letterCoords. Otherwise FirstOrDefault returns a default pair
	/// whose Key is null, and ToCharArray throws.
	/// </summary>
	public static Vector3 getBasicCoords(Vector3 coord)
	{
		var result = letterCoords.FirstOrDefault(x => x.Value == coord).Key;
		char leftLetter = result.ToCharArray()[0];
		char rightLetter = result.ToCharArray()[1];
		return new Vector3(("ABCDEFGHIJKLMNOPQRSTUVWXYZ").IndexOf(leftLetter), ("ABCDEFGHIJKLMNOPQRSTUVWXYZ").IndexOf(rightLetter), 0);
	}
	
	/// <summary>
	/// Needs at least two characters. A character outside A to Z gives -1 from IndexOf.
	/// </summary>
	public static Vector3 getBasicCoords(string letter)
	{
		char leftLetter = letter.ToCharArray()[0];
		char rightLetter = letter.ToCharArray()[1];
		return new Vector3(("ABCDEFGHIJKLMNOPQRSTUVWXYZ").IndexOf(leftLetter), ("ABCDEFGHIJKLMNOPQRSTUVWXYZ").IndexOf(rightLetter), 0);
	}
	
	public TilesetLibrary.TILESET getTileset()
	{
		return availableTileset[RandomConfig.Range(0, availableTileset.Count)];
	}
	
	public QuestPatternStep getStartPosStep()
	{
		foreach(QuestPatternStep step in steps)
		{
			if(step.isStartStep == true)
			{
				return step;
			}
		}
		return null;
	}
	
	public QuestPatternStep getEndPosStep()
	{
		foreach(QuestPatternStep step in steps)
		{
			if(step.isEndStep == true)
			{
				return step;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Compares against the step's stored coordinates, which are tileset coordinates, so callers
	/// must convert basic positions first.
	/// </summary>
	public QuestPatternStep getStepByCoord(Vector3 coord)
	{
		foreach(QuestPatternStep step in steps)
		{
			if((Vector3)step.coords == coord)
			{
				return step;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Counts the entries of eventsInFloor that appear in eventsID, duplicates included. For
	/// example, if a building's ids are {X,Y} and X was placed twice, the result is 2.
	/// </summary>
	private int countBuildings(List<EventLibrary.EVT_ID> eventsID)
	{
		int result = 0;
		
		foreach(EventLibrary.EVT_ID id in eventsInFloor)
		{
			if(eventsID.Contains(id))
			{
				result ++;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Places the start at the bottom-left walkable cell. With the defaults, (1,1) becomes "BB",
	/// which becomes tileset (1,0).
	/// </summary>
	public virtual void setStartPos()
	{
		Debug.Log("Quest : Step 1 - Picking a start position point.");
		startPos = new Vector3(mapLeft, mapBottom);
		QuestPatternStep step;
		step = new QuestPatternStep();
		step.coords = getTilesetCoords(startPos);
		step.isStartStep = true;
		steps.Add(step);
		Debug.Log("Quest : Step 1 - Done.");
	}
	
	public virtual void setEndsPos()
	{
		Debug.Log("Quest : Step 2 - Picking exit positions.");
		QuestPatternStep step;
		// Default is the top-right walkable cell. With the defaults, (5,7) becomes "FH", which
		// becomes tileset (9,4).
		Vector3 endPosCurrent = new Vector3(mapRight - 1, mapTop - 1);
		if(endPosAvailable.Count > 0)endPosCurrent = endPosAvailable[RandomConfig.Range(0,endPosAvailable.Count)];
		
		step = new QuestPatternStep();
		step.coords = getTilesetCoords(endPosCurrent);
		step.isEndStep = true;
		steps.Add(step);
		endPos = endPosCurrent;
		Debug.Log("Quest : Step 2 - Done.");
	}
	
	/// <summary>
	/// Uses a single candidate cell, (mapLeft+1, mapTop-1), which is (2,7) with the defaults. For a
	/// floor type without a castle case, the step is still added, but it gets no event and
	/// castlePos keeps its previous value.
	/// </summary>
	public virtual void setCastlesPos()
	{
		if(getFloor().nbCastle == 0)return;
		List<Vector3> castlesAvailable = new List<Vector3>();
		castlesAvailable.Add(new Vector3(mapLeft + 1, mapTop - 1));
		
		Vector3 castlePosCurrent = castlesAvailable[RandomConfig.Range(0, castlesAvailable.Count)];
		QuestPatternStep step;
		step = new QuestPatternStep();
		step.coords = getTilesetCoords(castlePosCurrent);
		
		steps.Add(step);
		
		EventLibrary.EVT_ID idEvt = EventLibrary.EVT_ID.NONE;
		switch(getFloor().floorType)
		{
			case GameConfig.FloorType.Campaign:
				idEvt = EventLibrary.EVT_ID.CASTLE_CAMPAIGN;
			break;
			case GameConfig.FloorType.Town:
				idEvt = EventLibrary.EVT_ID.CASTLE_TOWN;
			break;
			case GameConfig.FloorType.Mountain:
				idEvt = EventLibrary.EVT_ID.CASTLE_SNOW;
			break;
			case GameConfig.FloorType.Ruin:
				idEvt = EventLibrary.EVT_ID.CASTLE_RUIN;
			break;
		}
		
		if(idEvt == EventLibrary.EVT_ID.NONE)return;
		
		HexaEvent evt = EventLibrary.createEvent(idEvt);
		
		step.hEvents.Add(evt);
		castlePos = castlePosCurrent;
	}
	
	/// <summary>
	/// Uses a single candidate cell, (mapRight-1, mapBottom), which is (5,1) with the defaults. Its
	/// event comes from the virtual getVortexEvent.
	/// </summary>
	public virtual void setNecropolisPos()
	{
		if(getFloor().nbVortexNecropolis == 0)return;
		List<Vector3> necropolisAvailable = new List<Vector3>();
		necropolisAvailable.Add(new Vector3(mapRight - 1, mapBottom));
		
		Vector3 necropolisPosCurrent = necropolisAvailable[RandomConfig.Range(0, necropolisAvailable.Count)];
		QuestPatternStep step;
		step = new QuestPatternStep();
		step.coords = getTilesetCoords(necropolisPosCurrent);
		
		steps.Add(step);
		
		HexaEvent evt = getVortexEvent();
		
		step.hEvents.Add(evt);
		vortexPos = necropolisPosCurrent;
	}
	
	public virtual HexaEvent getVortexEvent()
	{
		return new EventNecropolisVortexStart();
	}
	
	/// <summary>
	/// The first block goes on a random neighbour of startPos, with no reachability check. Later
	/// candidates are random walkable cells other than the start, the exit or an existing block.
	/// Each candidate is tried by setting its cell to 0, searching start to exit (and start to
	/// castle or vortex when the floor has them), then restoring it to 1. A candidate that cuts any
	/// of these routes is dropped. The loop has no attempt cap, so blockedTotal must fit in the
	/// cells that pass these checks.
	/// </summary>
	public virtual void setBlockeds()
	{
		Debug.Log("Quest : Step 3 - Block some tilesets.");
		if(blockedTotal == 0)return; 	// no block to generate
		int count = 0;					// nb blockeds
		int countLoop = 0;				// nb loops made to find next emplacement available
		bool ok = false;
		
		Array arrNeighboors = Enum.GetValues(typeof(HexaTool.neighboorRooms));
		Vector3 startPosBasic = HexaTool.getNeighboorTilesetCoords((HexaTool.neighboorRooms)arrNeighboors.GetValue(RandomConfig.Range(0, arrNeighboors.Length)), startPos);
		map[(int)startPosBasic.x,(int)startPosBasic.y] = 0; // block an emplacement
		blockedPos.Add(startPosBasic);
		count++;
		
		while(count < blockedTotal)
		{
			Vector3 posCurrent = new Vector3(RandomConfig.Range(mapLeft, mapRight), RandomConfig.Range(mapBottom, mapTop));
			ok = false;
			if(posCurrent == startPos)
			{
				continue;
			}
			
			if(endPos == posCurrent)
			{
				continue;
			}
			
			if(blockedPos.Contains(posCurrent))
			{
				continue;
			}
			
			bool pathOk = true;
			
			map[(int)posCurrent.x,(int)posCurrent.y] = 0;
			List<SerializableVector3> path = getPath(startPos, endPos);
			map[(int)posCurrent.x,(int)posCurrent.y] = 1;
			
			if(path.Count == 0)
			{
				pathOk = false;
				continue;
			}
			
			if(getFloor().nbCastle != 0)
			{
				map[(int)posCurrent.x,(int)posCurrent.y] = 0;
				List<SerializableVector3> pathC = getPath(startPos, castlePos);
				map[(int)posCurrent.x,(int)posCurrent.y] = 1;
				if(pathC.Count == 0)
				{
					pathOk = false;
					continue;
				}
			}
			
			if(getFloor().nbVortexNecropolis != 0)
			{
				map[(int)posCurrent.x,(int)posCurrent.y] = 0;
				List<SerializableVector3> pathC = getPath(startPos, vortexPos);
				map[(int)posCurrent.x,(int)posCurrent.y] = 1;
				if(pathC.Count == 0)
				{
					pathOk = false;
					continue;
				}
			}
			if(!pathOk)continue;
			
			// Adjacency avoidance: while countLoop is below nbTriesToAvoidBlockedMax, a candidate
			// touching an existing block is rejected. After that many rejections in a row,
			// adjacent cells are accepted. countLoop resets on every accepted block.
			if(countLoop < nbTriesToAvoidBlockedMax)
			{
				foreach(HexaTool.neighboorRooms action in arrNeighboors)
				{
					Vector3 neighboorCoords =  HexaTool.getNeighboorTilesetCoords(action, posCurrent);
					if(neighboorCoords.x < 0 || neighboorCoords.x >= map.GetLength(0)){
						continue;
					}
					if(neighboorCoords.y < 0 || neighboorCoords.y >= map.GetLength(1)){
						continue;
					}
					if(blockedPos.Contains(neighboorCoords))
					{
						ok = true;
						break;
					}
				}
				if(ok)
				{
					countLoop++;
					continue;
				}
			}
			
			// Only an accepted block stays 0 in the grid, which makes later path checks and roads
			// go around it.
			map[(int)posCurrent.x,(int)posCurrent.y] = 0;
			blockedPos.Add(posCurrent);
			count++;
			countLoop = 0;
		}
		Debug.Log("Quest : Step 3 - Done. | "+count+" created.");
	}

	/// <summary>
	/// Candidates must avoid start, exit, castle, vortex, blocked cells and other buildings, and
	/// must be reachable from the start. The neighbour-avoidance counter works as in setBlockeds.
	/// Like setBlockeds, the loop has no attempt cap.
	/// </summary>
	public virtual void setBuildings()
	{
		Debug.Log("Quest : Step 4 - Placing buildings.");
		QuestPatternStep step;
		int count = 0;
		int countLoop = 0;
		bool ok = false;
		while(count < buildingTotal)
		{
			Vector3 posCurrent = new Vector3(RandomConfig.Range(mapLeft, mapRight), RandomConfig.Range(mapBottom, mapTop));
			ok = false;
			if(posCurrent == startPos)
			{
				continue;
			}
			
			if(endPos == posCurrent)
			{
				continue;
			}
			if(castlePos == posCurrent)
			{
				continue;
			}
			if(vortexPos == posCurrent)
			{
				continue;
			}
			
			if(blockedPos.Contains(posCurrent))
			{
				continue;
			}
			
			if(buildingPos.Contains(posCurrent))
			{
				continue;
			}
			
			if(getPath(startPos, posCurrent).Count == 0)
			{
				continue;
			}
			
			if(countLoop < nbTriesToAvoidNeighboorsMax)
			{
				Array arrNeighboors = Enum.GetValues(typeof(HexaTool.neighboorRooms));
				foreach(HexaTool.neighboorRooms action in arrNeighboors)
				{
					Vector3 neighboorCoords =  HexaTool.getNeighboorTilesetCoords(action, posCurrent);
					if(neighboorCoords.x < 0 || neighboorCoords.x >= map.GetLength(0)){
						continue;
					}
					if(neighboorCoords.y < 0 || neighboorCoords.y >= map.GetLength(1)){
						continue;
					}
					if(buildingPos.Contains(neighboorCoords))
					{
						ok = true;
						break;
					}
				}
				if(ok)
				{
					Debug.LogWarning("Quest : The building has a neighboor. Trying again.");
					countLoop++;
					continue;
				}
			}
			
			step = new QuestPatternStep();
			step.coords = getTilesetCoords(posCurrent);
			steps.Add(step);
			buildingPos.Add(posCurrent);
			countLoop = 0;
			count++;
		}
		Debug.Log("Quest : Step 4 - Done. | "+count+" created.");
	}
	
	/// <summary>
	/// A road is stored only on the step it leaves (see makeRoads). The full count is the step's
	/// own outgoing roads plus every other step's roads that point at it.
	/// </summary>
	public int nbRoadsByStep(QuestPatternStep step)
	{
		int result = 0;
		result += step.roads.Count;
		foreach(QuestPatternStep stepCurrent in steps)
		{
			foreach(QuestPatternStep road in stepCurrent.roads)
			{
				if(road == step)result += 1;
			}
		}
		return result;
	}
	
	/// <summary>
	/// The loop body runs once, because after the first pass nextEnd is set to stepTarget. If no
	/// path exists, the whole floor is regenerated and null is returned, so callers must stop.
	/// roadExit is reset on each call, and the path's links are recorded there through makeRoads
	/// with toExit true. The result is the path in basic coordinates.
	/// </summary>
	public List<SerializableVector3> setPathsTo(QuestPatternStep startPattern, QuestPatternStep endPattern) {
	   
		QuestPatternStep stepCurrent = startPattern;
		QuestPatternStep stepTarget = endPattern;
		QuestPatternStep nextEnd = stepCurrent;
		Vector3 nextEndCoords = getBasicCoords(nextEnd.coords);
		bool ok = false;
		roadExit = new List<List<QuestPatternStep>>();
		List<Vector3> pathStep = new List<Vector3>();
		List<SerializableVector3> result = new List<SerializableVector3>();
		while(ok == false)
		{
			QuestPatternStep endCurrent = stepTarget;
			Vector3 endCurrentCoords = getBasicCoords(endCurrent.coords);
			
			List<SerializableVector3> path = getPath(nextEndCoords, endCurrentCoords);
			if(path.Count == 0)
			{
				Debug.LogWarning("Quest : Can't connect the road. Retry from beginning.");
				setupPattern();
				return null;
			}
			
			pathStep.Clear ();
			foreach(Vector3 posNext in path)
			{
				pathStep.Add(posNext);
			}
			makeRoads(pathStep, true);
			nextEnd = endCurrent;
			nextEndCoords = getBasicCoords(nextEnd.coords);
			
			if(nextEnd == stepTarget) 
			{
				ok = true;
				result = path;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// The start-to-exit road comes first, because the castle, the necropolis and every building
	/// are joined to a random entry of it. Index 0 is never drawn. A building that cannot be
	/// reached only logs a warning; its empty path then creates no roads.
	/// </summary>
	public virtual bool setPaths()
	{
		Debug.Log("Quest : Step 5 - Connecting buildings and places.");
		
		QuestPatternStep startStep = getStartPosStep();
		QuestPatternStep endStep = getEndPosStep();
		
		roadsStartToEnd = setPathsTo(startStep, endStep); // tileset road start to end.
		
		if(roadsStartToEnd == null)
		{
			return false;
		}
		
		
		if(getFloor().nbCastle != 0)
		{
			QuestPatternStep startStepCastle = getStepByCoord(getTilesetCoords(castlePos));
			
			if(startStepCastle != null)
			{
				QuestPatternStep startStepCastleRandom = getStepByCoord(getTilesetCoords(roadsStartToEnd[RandomConfig.Range(1, roadsStartToEnd.Count - 1)]));
			
				if(setPathsTo(startStepCastleRandom, startStepCastle) == null) // road start to castle
				{
					return false;
				}
			}	
		}
		
		if(getFloor().nbVortexNecropolis != 0)
		{
			QuestPatternStep startStepNecropolis = getStepByCoord(getTilesetCoords(vortexPos));
			
			if(startStepNecropolis != null)
			{
				QuestPatternStep startStepNecropolisRandom = getStepByCoord(getTilesetCoords(roadsStartToEnd[RandomConfig.Range(1, roadsStartToEnd.Count - 1)]));
				if(setPathsTo(startStepNecropolisRandom, startStepNecropolis) == null) // road start to necropolis
				{
					return false;
				}
			}
		}
				
		List<Vector3> roads = new List<Vector3>();
		foreach(Vector3 posCurrent in buildingPos)
		{
			Vector3 posNext = (Vector3)roadsStartToEnd[RandomConfig.Range(1, roadsStartToEnd.Count - 1)];
			List<SerializableVector3> path = getPath(posCurrent, posNext);
			
			if(path.Count == 0)
			{
				Debug.LogWarning("Quest : Can't connect two places.");
				
			}
			
			roads.Clear();
			foreach(SerializableVector3 posTarget in path)
			{
				roads.Add(posTarget);
			}
			makeRoads(roads);
		}
		Debug.Log("Quest : Step 5 - Done.");
		return true;
	}
	
	/// <summary>
	/// Building roads use this overload, so they are not recorded in roadExit.
	/// </summary>
	void makeRoads(List<Vector3> roads)
	{
		makeRoads(roads, false);
	}
	
	/// <summary>
	/// The first pass makes sure every cell on the path has a step, creating plain steps for road
	/// cells. The second pass links each cell to the next, so n points give at most n-1 links. A
	/// link is skipped if it already exists in either direction, or if either end already has 4
	/// roads. It is also skipped if it would close a triangle: for example, with A-C and C-B
	/// present, A-B is refused. An accepted link is added only to stepA.roads.
	/// </summary>
	void makeRoads(List<Vector3> roads, bool toExit)
	{
		QuestPatternStep stepA = null;
		QuestPatternStep stepB = null;
		foreach(Vector3 posTarget in roads)
		{
			Vector3 posTargetTiles = getTilesetCoords(posTarget);
			stepA = getStepByCoord(posTargetTiles);
			if(stepA == null)
			{
				stepA = new QuestPatternStep();
				stepA.coords = posTargetTiles;
				steps.Add(stepA);
			}
		}
		int loop = 0;
		foreach(Vector3 posTarget in roads)
		{
			loop ++;
			if(loop >= roads.Count) break;
			Vector3 posTargetTiles = getTilesetCoords(posTarget);
			Vector3 posTargetNext =  getTilesetCoords(roads[loop]);
			stepA = getStepByCoord(posTargetTiles);
			stepB = getStepByCoord(posTargetNext);
			if(stepA.roads.Contains(stepB) || stepB.roads.Contains(stepA))
			{
				Debug.LogWarning("Quest : The road already exists !");
				continue;
			}
			
			if(stepA.roads.Count < 4 && stepB.roads.Count < 4)
			{
				bool ok = true;
				foreach(QuestPatternStep stepSide in stepA.roads)
				{
					if(stepSide.roads.Contains(stepB) || stepB.roads.Contains(stepSide))
					{
						ok = false;
						break;
					}
				}
				
				foreach(QuestPatternStep stepSide in stepB.roads)
				{
					if(stepSide.roads.Contains(stepA) || stepA.roads.Contains(stepSide))
					{
						ok = false;
						break;
					}
				}
			
				if(ok)
				{
					stepA.roads.Add(stepB);
					if(toExit)roadExit.Add(new List<QuestPatternStep>(){stepB,stepA});
				}
				else
				{
					Debug.LogWarning("Quest : Road triangle !");
				}
			}
		}
	}
	
	/// <summary>
	/// The shuffle reorders buildingsAvailable in place, and the new order persists. The first
	/// building still under its nbPerFloor quota supplies a random id from its list. If all quotas
	/// are full or the list is empty, the result is NONE.
	/// </summary>
	public EventLibrary.EVT_ID getRandomEvent()
	{
		EventLibrary.EVT_ID result = EventLibrary.EVT_ID.NONE;
		
		buildingsAvailable.Shuffle();
		
		foreach(QuestBuildingSettings building in buildingsAvailable)
		{
			if(countBuildings(building.eventsID) < building.nbPerFloor)
			{
				return building.eventsID[RandomConfig.Range(0, building.eventsID.Count)];
			}
		}
				
		return result;
	}
	
	/// <summary>
	/// Walks tiles outward from the start step up to range 15. A tile that matches a building
	/// position (converted back to basic coordinates) gets an event from getRandomEvent. Each
	/// placed id goes into eventsInFloor, so building quotas fill in tile order.
	/// </summary>
	public virtual void setEvents()
	{
		QuestPatternStep stepStart = getStartPosStep();
		GameConfig.DebugLog("Quest : Step 6 - Creating Events.");
		HexaTileArea pathTest = new HexaTileArea();
		pathTest.returnStart = true;
		pathTest.checkInMap = false;
		pathTest.startPos = stepStart.coords;
		pathTest.areaRange = 15;
		pathTest.tilesetOrder = true;
		pathTest.refresh();
		
		List<HexaEvent> evtsAvailable = new List<HexaEvent>();
		
		foreach(HexaTileAreaNode node in pathTest.allowedTiles)
		{
			EventLibrary.EVT_ID building = getRandomEvent();
			if(building != EventLibrary.EVT_ID.TAVERN_GENERIC)
			{
				if(!buildingPos.Contains(getCoordsByTilset(node.position)))
				{
				}else{
				
					QuestPatternStep stepCurrent = getStepByCoord(node.position);
					
					if(building == EventLibrary.EVT_ID.TAVERN_GENERIC)
						stepCurrent = stepStart;
					
					if(building == EventLibrary.EVT_ID.NONE)
					{	
						continue;
					}
					HexaEvent evtCurrent = EventLibrary.createEvent(building);
					if(building == EventLibrary.EVT_ID.MICRO_EVENT)evtCurrent = new EventMicroGeneric().choose().init();
					stepCurrent.hEvents.Add(evtCurrent);
					evtsAvailable.Add(evtCurrent); 
					eventsInFloor.Add(building);
				}
			}
		}
		
		// Only houses whose canHaveFight is set can receive a fight. For example, with
		// nbEnemiesInFloor = 3 and 2 eligible houses, only 2 fights are made. The enemy itself is
		// created only when enemiesAvailable is non-empty.
		List<EventHouse> evtsStep = new List<EventHouse>();
		foreach(HexaEvent evt in evtsAvailable)
		{
			if(evt is EventHouse)
			{
				if(((EventHouse)evt).canHaveFight)
				{
					evtsStep.Add((EventHouse)evt);
				}
			}
		}
		evtsStep.Shuffle();
		
		int nbEnemies = nbEnemiesInFloor;
		if(nbEnemies > evtsStep.Count)nbEnemies = evtsStep.Count;
		for(int i = 0 ; i < nbEnemies; i++)
		{
			EventHouse evt = evtsStep[i];
			evt.hasFight = true;
			if(enemiesAvailable.Count > 0)
			{
				string nameClassEnemy = (string)enemiesAvailable[RandomConfig.Range(0, enemiesAvailable.Count)];
				EventNPC evtEnemy = (EventNPC)Activator.CreateInstance(Type.GetType(nameClassEnemy));
				evtEnemy.isInBuilding = true;
				evtEnemy.building = evt;
				evt.evtFight = evtEnemy;
			}
		}
		
		// After a reshuffle, each quest whose destination is this floor takes the next eligible
		// house and replaces any fight already set there. Quests beyond the number of houses are
		// skipped with a warning.
		evtsStep.Shuffle();
		
		int queryLoop = 0;
		
		foreach(WorldFloorQuest queryQuest in WorldFloorStore.GetInstance().currentQuests)
		{
			if(queryQuest.destination == WorldFloorStore.GetInstance().getFloorCurrent())
			{
				if(evtsStep.Count <= queryLoop){
					Debug.LogWarning("Resultante quest skipped because there is not enought building.");
					
					
				}else
				{
					EventHouse evt = evtsStep[queryLoop];
					evt.hasFight = true;
					
					EventNPC evtQueryEvt = queryQuest.evt;
					evtQueryEvt.isInBuilding = true;
					evtQueryEvt.building = evt;
					evt.evtFight = evtQueryEvt;
					queryQuest.evt.isResult = true;
					queryQuest.evtDestination = evt;
					
					queryLoop++;
					
				}
			}
		}
							
		stepStart.hEvents.AddRange(startEvents);
		QuestPatternStep stepEnd = getEndPosStep();
		// This assigns the endEvents list itself to the step, so adding the exit also adds it to
		// endEvents.
		stepEnd.hEvents = endEvents;
		
		if(warpFloor)
			stepEnd.hEvents.Add(exit);
		
		Debug.LogWarning("Add "+getFloor().nbQuestMercenaries+" NPC mercenary");
		
		for(int i = 0; i < getFloor().nbQuestMercenaries; i++)
		{
			EventQuestMercenary evtMer = EventQuestMercenary.getRandomQuestMercenary(WorldFloorStore.GetInstance().unitQuest);
			if(evtMer != null)getStartPosStep().hEvents.Add(evtMer);
		}
		
		// Boss NPCs are placed on the exit step only when enemies are enabled. The black knight
		// appears only when the floor has no bounty hunter.
		if(!WorldConfig.disableEnemies && GameConfig.HAS_ENEMIES)
		{
		
			if(getFloor().hasLordWolf)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCLordWolf));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
			
			if(getFloor().hasShear)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCLieutenantShear));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
			
			if(getFloor().hasBarka)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCBarka));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
			
			if(getFloor().hasBlackKnight && !getFloor().hasBountyHunter)	//if no EventNPCBountyHunter avaiable black knight is available.
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCBlackKnight));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
			
			if(getFloor().hasLordBarbarian)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCLordBarbarian));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
			
			if(getFloor().hasNemesis)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCNemesis));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
			
			if(getFloor().hasKingSkeleton)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCKingSkeleton));
				if(evt != null)getEndPosStep().hEvents.Add(evt);
			}
		}
		
		if(getFloor().hasJester)
		{
			EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCJester));
			// Jester, minstrel and merchant NPCs go on a random step that is neither the start nor
			// the exit.
			if(evt != null)getAvailableStepInitWithoutStartAndEnd().hEvents.Add(evt);
		}
		
		if(getFloor().hasBankerBegin)
		{
			EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCBankerBegin));
			if(evt != null)getStartPosStep().hEvents.Add(evt);
		}
		
		if(getFloor().hasBankerEnd)
		{
			EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCBankerEnd));
			if(evt != null)getEndPosStep().hEvents.Add(evt);
		}
		
		if(getFloor().hasBountyHunter)
		{
			EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCBountyHunter));
			if(evt != null)getEndPosStep().hEvents.Add(evt);
		}
		
		if(getFloor().hasMenestrel)
		{
			EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCMenestrel));
			if(evt != null)getAvailableStepInitWithoutStartAndEnd().hEvents.Add(evt);
		}
		
		if(getFloor().floorID == WorldFloorStore.GetInstance().npcSpecialMerchant)
		{
			// Picks one of the two merchants with RandomConfig.Range(0, 2).
			if(RandomConfig.Range(0, 2) == 0)
			{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCChiefThief));
				if(evt != null)getAvailableStepInitWithoutStartAndEnd().hEvents.Add(evt);
			}else{
				EventNPC evt = (EventNPC)Activator.CreateInstance(typeof(EventNPCGypsy));
				if(evt != null)getAvailableStepInitWithoutStartAndEnd().hEvents.Add(evt);
			}
		}
		
		Debug.Log("Quest : Step 6 - Done.");
	}
	
	/// <summary>
	/// The first pass gives each step that has events a random non-NONE tileset from its
	/// EventBuilding events, and copies that value into tilesetNeighboors.
	/// </summary>
	public virtual void setTilesets()
	{
		Debug.Log("Quest : Step 7 - Assigning graphical tilesets.");
		foreach(QuestPatternStep step in steps)
		{
			List<TilesetLibrary.TILESET> res = new List<TilesetLibrary.TILESET>();
			if(step.hEvents.Count == 0)continue;
			
			foreach(HexaEvent evt in step.hEvents)
			{
				if(evt is EventBuilding)
				{
					if(((EventBuilding)evt).getTileset() != TilesetLibrary.TILESET.NONE)
						res.Add(((EventBuilding)evt).getTileset());
				}
			}
			if(res.Count == 0)continue;
			step.tileset = res[RandomConfig.Range(0, res.Count)];
			step.tilesetNeighboors = step.tileset;
		}
		
		// Steps still NONE copy the tilesetNeighboors of their first neighbour step that is not
		// LAND. Steps are visited in list order, so a step filled here can feed a later step. Any
		// step left at NONE gets independent random picks for tileset and tilesetNeighboors from
		// availableTileset.
		foreach(QuestPatternStep step in steps)
		{
			if(step.tileset == TilesetLibrary.TILESET.NONE)
			{
				Array arrNeighboors = Enum.GetValues(typeof(HexaTool.neighboorRooms));
				foreach(HexaTool.neighboorRooms action in arrNeighboors)
				{
					Vector3 neighboorPosBasic =  HexaTool.getNeighboorTilesetCoords(action, getBasicCoords(step.coords));
					Vector3 neighboorPosTileset = getTilesetCoords(neighboorPosBasic);
					QuestPatternStep neighboorStep = getStepByCoord(neighboorPosTileset);
					
					if(neighboorStep != null && neighboorStep.tilesetNeighboors != TilesetLibrary.TILESET.LAND)
					{
						step.tileset = neighboorStep.tilesetNeighboors;
						step.tilesetNeighboors = neighboorStep.tilesetNeighboors;
						break;
					}
				}
			}
			if(step.tileset == TilesetLibrary.TILESET.NONE)
			{
					step.tileset = getTileset();
					step.tilesetNeighboors = getTileset();
			}
		}
		
		// With warpFloor set, the exit step's tileset is overwritten with a random pick from
		// availableTileset.
		if(warpFloor)
		{
			QuestPatternStep stepEnd = getEndPosStep();
			if(exit.tileset == TilesetLibrary.TILESET.NONE)
			{
				stepEnd.tileset = getTileset();
			}else{
				stepEnd.tileset = getTileset();
			}
		}
		
		Debug.Log("Quest : Step 7 - Done.");
	}
	
	/// <summary>
	/// Draws random steps and rejects those holding an enemy, the start, the exit, a step with no
	/// tileset or sprite, and a sprite that is in view and not scrolling. The first out-of-view or
	/// scrolling step is returned. Returns null once nbLoop reaches 15 at the top of the loop.
	/// </summary>
	public QuestPatternStep getAvailableStep()
	{
		QuestPatternStep stepCurrent = null;
		bool ok = true;
		int nbLoop = 0;
		while(ok == true)
		{
			if(nbLoop >= 15) return null;
			nbLoop ++;
			ok = false;
			stepCurrent = steps[RandomConfig.Range(0, steps.Count)];
			
			if(stepCurrent.hEventEnemy.Count > 0)
			{
				ok = true;
			} else if(stepCurrent.isStartStep == true) {
				ok = true;
			}else if(stepCurrent.isEndStep == true) {
				ok = true;
			}else{
				HexaTileset iconTileset = TilesetStore.GetInstance().getHexaTilesetByQuestStep(stepCurrent);
				if(iconTileset == null) 
				{
					ok = true;
				}else {
					HexaSprite iconSprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(iconTileset.startPos);
					if(iconSprite == null) {
						ok = true;
					}else if(!iconSprite.isOutOfView && !iconSprite.isScroll) {
						ok = true;
					}else{
						nbLoop ++;
						if(nbLoop >= 15){
							break;
						}
					}
					
				}
			}
		}
		
		return stepCurrent;
	}
	/// <summary>
	/// Returns the first random step that holds no enemy and is not the start, the exit or
	/// tavernStep. Returns null after 15 rejected draws.
	/// </summary>
	public QuestPatternStep getAvailableEnemyStepInit()
	{
		QuestPatternStep stepCurrent = null;
		bool ok = true;
		int nbLoop = 0;
		while(ok == true)
		{
			if(nbLoop >= 15) return null;
			nbLoop ++;
			ok = false;
			stepCurrent = steps[RandomConfig.Range(0, steps.Count)];
			
			if(stepCurrent.hEventEnemy.Count > 0)
			{
				ok = true;
			} else if(stepCurrent.isStartStep == true) {
				ok = true;
			}else if(stepCurrent.isEndStep == true) {
				ok = true;
			}else if(stepCurrent == tavernStep) {
				ok = true;
			}else{
					nbLoop ++;
					if(nbLoop >= 15){
						break;
					}
			}
		}
		
		return stepCurrent;
	}
	
	/// <summary>
	/// Picks a random entry of roadsStartToEnd other than index 0. If that cell has no step, it
	/// falls back to a random free step.
	/// </summary>
	public QuestPatternStep getAvailableStartToEndStep()
	{
		QuestPatternStep stepCurrent = null;
		
		Vector3 roadStart = (Vector3)roadsStartToEnd[RandomConfig.Range(1, roadsStartToEnd.Count - 1)];
		stepCurrent = getStepByCoord(getTilesetCoords(roadStart));
		
		if(stepCurrent == null)
		{
			stepCurrent = getAvailableEnemyStepInit();
		}
		
		return stepCurrent;
	}
	
	/// <summary>
	/// Keeps drawing with no attempt limit until it gets a step that is neither start nor exit, so
	/// steps must contain at least one such step.
	/// </summary>
	public QuestPatternStep getAvailableStepInitWithoutStartAndEnd()
	{
		QuestPatternStep stepCurrent = null;
		bool ok = true;
		int nbLoop = 0;
		while(ok == true)
		{
			ok = false;
			stepCurrent = steps[RandomConfig.Range(0, steps.Count)];
			
			if(stepCurrent.isStartStep == true) {
				ok = true;
			}else if(stepCurrent.isEndStep == true) {
				ok = true;
			}else{
					nbLoop ++;
					if(nbLoop >= 15){
						break;
					}
			}
		}
		
		return stepCurrent;
	}
	
	public void setEvtsExit()
	{
		exit = getExitEvent();
	}
	
	/// <summary>
	/// Builds the exit from the floor the store reports as the exit, not the current floor: its
	/// title, description, tileset and the map type to load next. Town floorID 4 and Mountain
	/// floorID 6 use alternative map types. Necropolis and Dev have no title case and reuse the
	/// campaign description.
	/// </summary>
	public EventExit getExitEvent()
	{
		WorldFloor currentFloor = WorldFloorStore.GetInstance().getExit();
		EventExit evt = new EventExit();
		switch(currentFloor.floorType)
		{
			case GameConfig.FloorType.Campaign:
				evt.title = TextManager.GetText("story_campaign_title");
			break;
			case GameConfig.FloorType.Town:
				evt.title = TextManager.GetText("story_town_title");
			break;
			case GameConfig.FloorType.Mountain:
				evt.title = TextManager.GetText("story_mountain_title");
			break;
			case GameConfig.FloorType.Ruin:
				evt.title = TextManager.GetText("story_ruin_title");
			break;
			case GameConfig.FloorType.Castle:
				evt.title = TextManager.GetText("story_castle_title");
			break;
		}
		switch(currentFloor.floorType)
		{
			case GameConfig.FloorType.Campaign:
				evt.description = TextManager.GetText("story_campaign_goto");
				evt.tileset = TilesetLibrary.TILESET.LAND;
				evt.setNextMap(typeof(QuestFloorCampaign));
			break;
			case GameConfig.FloorType.Town:
				evt.description = TextManager.GetText("story_town_goto");
				evt.tileset = TilesetLibrary.TILESET.TOWN;
				if(currentFloor.floorID == 4)
				{
					evt.setNextMap(typeof(QuestFloorTown2));
				}else{
					evt.setNextMap(typeof(QuestFloorTown));
				}
			break;
			case GameConfig.FloorType.Mountain:
				evt.description = TextManager.GetText("story_mountain_goto");
				evt.tileset = TilesetLibrary.TILESET.SNOW;
				if(currentFloor.floorID == 6)
				{
					evt.setNextMap(typeof(QuestFloorMountain2));
				}else{
					evt.setNextMap(typeof(QuestFloorMountain));
				}
				
			break;
			case GameConfig.FloorType.Ruin:
				evt.description = TextManager.GetText("story_ruin_goto");
				evt.tileset = TilesetLibrary.TILESET.RUIN;
				evt.setNextMap(typeof(QuestFloorRuin));
			break;
			case GameConfig.FloorType.Castle:
				evt.description = TextManager.GetText("story_castle_goto");
				evt.tileset = TilesetLibrary.TILESET.RUIN;
				evt.setNextMap(typeof(QuestFloorEnd));
			break;
			case GameConfig.FloorType.Necropolis:
				evt.description = TextManager.GetText("story_campaign_goto");
				evt.tileset = TilesetLibrary.TILESET.NECROPOLIS;
				evt.setNextMap(typeof(QuestFloorNecropolis));
			break;
			case GameConfig.FloorType.Dev:
				evt.description = TextManager.GetText("story_campaign_goto");
				evt.tileset = TilesetLibrary.TILESET.LAND;
				evt.setNextMap(typeof(QuestFloorDev));
			break;
		}
		return evt;
	}
		
	/// <summary>
	/// Sums the enemy counts only over steps whose hasEnemy() is true.
	/// </summary>
	public int getNbEnemis()
	{
		int nb = 0;
		foreach(QuestPatternStep step in steps)
		{
			if(step.hasEnemy())
			{
				nb += step.hEventEnemy.Count;
			}
		}
		return nb;
	}
}
