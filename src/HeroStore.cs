/*
 * Keeps the hero's tile and a grid of visited tiles. initHero sizes the grid from WorldConfig.size
 * and puts the hero at the tileset start of the quest's start step. save converts through
 * HeroStoreIOS, which stores only the visited coordinates. load rebuilds the grid from them, and
 * loadHero just copies the restored tile to the hero, so load must come first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;

public class HeroStore : MonoBehaviour
{

	public HeroStore ()
	{
	}

	public Vector3 tileCoord;
	/// <summary>
	/// Indexed [x, y] with coordinates cast to int, which truncates. Positions outside the grid
	/// throw.
	/// </summary>
	public bool[,] visitedTiles;

	public void save ()
	{
		HeroStoreIOS g = new HeroStoreIOS (this);
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Singleton<GameSave>.Instance.getPathQuest () + "/herostore.txt");
		bf.Serialize (file, g);
		file.Close ();
		Debug.Log ("Save HeroStore");
	}

	public void load ()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Open (Singleton<GameSave>.Instance.getPathQuest () + "/herostore.txt", FileMode.Open);
		HeroStoreIOS g = (HeroStoreIOS)bf.Deserialize (file);
		file.Close ();
		
		g.load (this);
		Debug.Log ("Load HeroStore");
	}

	public static HeroStore GetInstance ()
	{
		return (HeroStore)GameObject.FindGameObjectWithTag ("HeroStore").GetComponent<HeroStore> ();
	}

	public void initHero ()
	{
		int tileCoordX, tileCoordY;
		tileCoordX = (int)WorldConfig.size.x;
		tileCoordY = (int)WorldConfig.size.y;

		visitedTiles = new bool[tileCoordX, tileCoordY];
		
		QuestPatternStep startPos = WorldFloorStore.GetInstance ().currentQuest.getStartPosStep ();
		tileCoord = TilesetStore.GetInstance ().getHexaTilesetByQuestStep (startPos).startPos;
		

		Hero hero = WorldMap.GetInstance ().hero;
		hero.tileCoord = tileCoord;
		hero.initSprite ();
	}


	public void loadHero ()
	{
		Hero hero = WorldMap.GetInstance ().hero;
		hero.tileCoord = tileCoord;
	}
	
	public void changePosition (Vector3 tile)
	{
		tileCoord = tile;
	}

	public void addVisitedTile (Vector3 coord)
	{
		visitedTiles [(int)coord.x, (int)coord.y] = true;
	}

	public bool isVisited (Vector3 coord)
	{
		return visitedTiles [(int)coord.x, (int)coord.y];
	}
}

/// <summary>
/// Serializable copy of HeroStore, holding the grid size plus a list of the visited cells only.
/// </summary>
[Serializable]
public class HeroStoreIOS
{
	public SerializableVector3 tileCoord;
	public int mapSizeX;
	public int mapSizeY;
	public List<SerializableVector3> visitedTiles;

	public HeroStoreIOS (HeroStore go)
	{
		tileCoord = go.tileCoord;
		mapSizeX = go.visitedTiles.GetLength (0);
		mapSizeY = go.visitedTiles.GetLength (1);
		visitedTiles = new List<SerializableVector3> ();

		// Example: a 2×2 grid with only [1,0] visited stores the sizes 2 and 2 and a single entry
		// (1,0,0).
		for (int i = 0; i < mapSizeX; i++) {
			for (int j = 0; j < mapSizeY; j++) {
				if (go.visitedTiles [i, j] == true) {
					visitedTiles.Add (new SerializableVector3 (i, j, 0));
				}
			}
		}
	}

	public void load (HeroStore go)
	{
		go.tileCoord = tileCoord;
		go.visitedTiles = new bool[mapSizeX, mapSizeY];		
		// Each cell scans the whole list, so the cost is cells times entries. Entries outside the
		// stored size are ignored.
		for (int i = 0; i < mapSizeX; i++) {
			for (int j = 0; j < mapSizeY; j++) {
				go.visitedTiles [i, j] = false;
				foreach (SerializableVector3 sv in visitedTiles) {
					if (sv.x == i && sv.y == j) {
						go.visitedTiles [i, j] = true;
					}	
				}
			}
		}
	}
}
