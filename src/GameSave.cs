/*
 * Writes and reads GameObject trees as .txt files named after each object, using LevelSerializer
 * and UnitySerializer. The files sit in three places: a persistant folder from GameConfig,
 * <profile>/game/player, and <profile>/game/quest<idCurrentFloor> for the objects listed in map
 * and game. The getPath helpers create any missing folder whenever they are called. Loading is
 * asynchronous: each loader stores its callback in the single callbackLoad field, and load steps
 * through every map file and then every game file before calling it, so a second load started
 * meanwhile replaces the first one's callback.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using Serialization;

public class GameSave : Singleton<GameSave> {


	public List<GameObject> game = new List<GameObject>();
	public List<GameObject> map = new List<GameObject>();
	public GameObject player;
	public GameObject persistant;

	public static int idCurrentFloor = 0;
	protected int loadGameStep = 0;
	private int loadMapStep = 0;
	
	protected System.Action callbackLoad;

	public static string rootPath;
	public void init() {
		// Defaults to persistentDataPath, but standalone players point next to the build. On
		// macOS, dataPath is the .app bundle's Contents, so two levels up is the folder holding
		// the app; on Windows, one level up from the _Data folder is the executable's folder. Mac
		// App Store builds go back to persistentDataPath.
		rootPath = Application.persistentDataPath;
		
		if (Application.platform == RuntimePlatform.OSXPlayer) {
			rootPath = Application.dataPath;
			rootPath += "/../../";
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer) {
			rootPath = Application.dataPath;
			rootPath += "/../";
		}

		if (GameConfig.buildType == GameConfig.BUILD_TYPE.MACAPPSTORE) {
			rootPath = Application.persistentDataPath;
		}
	}
	
	public void setState(WorldMapState.State state) {
		// Quicksaves only when a battle starts or ends; other states leave the save as it is.
		if (state == WorldMapState.State.BattleStart || state == WorldMapState.State.BattleEnd) {
			WorldMap.GetInstance().quicksave(true);
		}
	}
	
	public bool hasGame() {
		string folder = getPathGame();
		if (!Directory.Exists(folder)) {
			return false;
		}
		
		folder = getPathPlayer();
		if (!Directory.Exists(folder)) {
			return false;
		}
		
		// The getPath calls above create their folders when missing, so the result turns on this
		// file. Its name comes from the object name, so the player object must be called Player
		// for its save to count.
		string fileName = getPathPlayer() + "/Player.txt";
		if (!File.Exists(fileName)) {
			return false;
		}
		
		return true;
	}
	
	public bool hasPersistant() {
		string folder = Singleton<GameConfig>.Instance.getPersistantPath();
		if (!Directory.Exists(folder)) {
			return false;
		}
		
		string fileName = Singleton<GameConfig>.Instance.getPersistantPath() + "/Persistant.txt";
		if (!File.Exists(fileName)) {
			return false;
		}
		
		return true;
	}
	
	public void newQuest () {

		if (!hasGame()) {
			string folder = getPathPlayer();
			Directory.CreateDirectory(folder);
		}

		string folderQuest = getPathQuest();
		if (!Directory.Exists(folderQuest)) {
			Directory.CreateDirectory(folderQuest);
		}

		GameConfig.DebugLog("New quest " + folderQuest);
		Player.GetInstance().idCurrentFloor = idCurrentFloor;
	}

	public void deleteGame() {
		string folder = getPathGame();
		if (Directory.Exists(folder)) {
			// Removes the player folder and every quest folder under game; the persistant save
			// lies outside it and survives.
			Directory.Delete(folder, true);
			GameConfig.DebugLog("Sauvegarde deleted");
		}
	}
	
	
	public virtual void saveAll () {
		savePersistant();
		savePlayer();
		saveGame();
		saveMap();
	}

	public void savePersistant () {
		GameObject go = MetaGame.GetInstance().gameObject;
		
		GameConfig.DebugLog("Begin savePersistant : " + Time.realtimeSinceStartup);
		GameConfig.DebugLog("Path : " + getPathPersistantName(go));
		byte[] dataPlayer = LevelSerializer.SaveObjectTree(go);
		GameConfig.DebugLog("SaveObjectTree : "+go.name + " " + Time.realtimeSinceStartup);		
		UnitySerializer.WriteToFile(dataPlayer, getPathPersistantName(go));
		GameConfig.DebugLog("Save : "+go.name + " " + Time.realtimeSinceStartup);

	}

	
	private void savePlayer() {
		// Every player save first rewrites the persistant file, and saveGame in turn saves the
		// player, so saveAll can write the persistant file up to three times.
		savePersistant();

		GameObject go = Player.GetInstance().gameObject;
		
		GameConfig.DebugLog("Begin savePlayer : " + Time.realtimeSinceStartup);
		GameConfig.DebugLog("Path : " + getPathPlayerName(go));
		byte[] dataPlayer = LevelSerializer.SaveObjectTree(go);
		GameConfig.DebugLog("SaveObjectTree : "+go.name + " " + Time.realtimeSinceStartup);		
		UnitySerializer.WriteToFile(dataPlayer, getPathPlayerName(go));
		GameConfig.DebugLog("Save : "+go.name + " " + Time.realtimeSinceStartup);
	}
	
	public void saveGame() {

		if (game.Count == 0) return;
		savePlayer();

		GameConfig.DebugLog("Begin saveGame : " + Time.realtimeSinceStartup);

		foreach (GameObject go in game) {
			byte[] data = LevelSerializer.SaveObjectTree(go);
			UnitySerializer.WriteToFile(data, getPathQuestName(go));
			GameConfig.DebugLog("Save : "+ go.name + " " + Time.realtimeSinceStartup);
		}
		GameConfig.DebugLog("Game Saved : " + Time.realtimeSinceStartup);
	}
	
	public void saveMap() {
		
		if (map.Count == 0) return;

		GameConfig.DebugLog("Begin saveMap : " + Time.realtimeSinceStartup);

		// The tile and tileset stores are flattened before the map objects are written; loadMapEnd
		// unserializes them after the last map file loads.
		TileStore.GetInstance().serialize();
		TilesetStore.GetInstance().serialize();
		
		foreach (GameObject go in map) {
			byte[] data = LevelSerializer.SaveObjectTree(go);
			UnitySerializer.WriteToFile(data, getPathQuestName(go));
			GameConfig.DebugLog("Save : "+ go.name + " " + Time.realtimeSinceStartup);
		}
		GameConfig.DebugLog("Map Saved : " + Time.realtimeSinceStartup);
	}
	
	
	
	
	
	public virtual bool load(System.Action callback) {
		// Copied before any path is built, since getPathQuest reads the static idCurrentFloor.
		idCurrentFloor = Player.GetInstance().idCurrentFloor;

		callbackLoad = callback;
		loadMapStep = 0;
		loadGameStep = 0;
		// error stays true only when every listed file exists. One missing file, in map or in
		// game, ends the load at once with a callback and false. Example: map holds two objects
		// and one file is absent → callbackLoad runs now and nothing loads.
		bool error = true;
		foreach (GameObject go in map) {
			Debug.Log (getPathQuestName(go));
			if (!File.Exists(getPathQuestName(go))) {
				error = false;
			}
		}
		foreach (GameObject go in game) {
			Debug.Log (getPathQuestName(go));
			if (!File.Exists(getPathQuestName(go))) {
				error = false;
			}
		}
		
		if (!error) {
			GameConfig.DebugLog("No game file found");
			// callbackLoad is called here and on the other load paths without a null check, so
			// load needs a non-null callback.
			callbackLoad();
			return false;
		}
		// Returns true once the chain starts; the callback then runs from loadMapEnd or
		// loadGameEnd after the last file.
		if (map.Count > 0) {
			loadMap(0);
			return true;
		}
		else if (game.Count > 0) {
			loadGame(0);
			return true;
		}
		GameConfig.DebugLog("Game file found but Nothing to load");
		callbackLoad();
		return false;
	}
	
	public void loadPersistant(System.Action callback) {
		callbackLoad = callback;
		
		if (!hasPersistant()) {
			GameConfig.DebugLog("Pas de Persistant à load");
			if (callbackLoad != null) callbackLoad();
			return;
		}
		
		GameConfig.DebugLog("Load : " + getFileName(persistant) + " " + Time.realtimeSinceStartup);
		GameConfig.DebugLog("Path : " + getPathPlayerName(persistant));
		LevelSerializer.LoadObjectTreeFromFile(getPathPersistantName(persistant), loadPersistantEnd);
	}
	
	protected void loadPersistantEnd(LevelLoader levelLoader) {
		if (callbackLoad != null) callbackLoad();
	}

	public void loadPlayer(System.Action callback) {
		callbackLoad = callback;
		
		if (!hasGame()) {
			GameConfig.DebugLog("Pas de Player à load");
			if (callbackLoad != null) callbackLoad();
			return;
		}
		
		GameConfig.DebugLog("Load : " + getFileName(player) + " " + Time.realtimeSinceStartup);
		GameConfig.DebugLog("Path : " + getPathPlayerName(player));

		LevelSerializer.LoadObjectTreeFromFile(getPathPlayerName(player), loadPlayerEnd, loadPlayerError);
	}

	protected void loadPlayerError (LevelLoader levelLoader) {
		Debug.LogWarning("Save corrupted !!!!! Deleting data...");
		// Deleting the whole game folder makes hasGame return false next time, so the corrupt save
		// is not loaded again.
		deleteGame();
		// Carries on as when there is no save, so the boot still reaches the menu.
		if (callbackLoad != null) callbackLoad();
	}
	
	protected void loadPlayerEnd(LevelLoader levelLoader) {
		if (callbackLoad != null) callbackLoad();
	}

	
	protected void loadMap(int step) {
		if (step == 0) GameConfig.DebugLog("Map Loading");
		
		GameConfig.DebugLog("Load : " + getFileName(map[step]) + " " + Time.realtimeSinceStartup);
		
		LevelSerializer.LoadObjectTreeFromFile(getPathQuestName(map[step]), loadMapEnd);
	}
	
	/// <summary>
	/// loadMapStep counts the map files finished in this load and is compared against map.Count.
	/// </summary>
	protected void loadMapEnd(LevelLoader levelLoader) {
		// Example with three map objects: files 0, 1 and 2 load in turn, and each completion
		// raises the count to 1, 2, then 3. At 3 the stores are unserialized and loading moves on
		// to game, or ends.
		loadMapStep++;
		if (loadMapStep < map.Count) {
			loadMap(loadMapStep);
		}
		else {
			TileStore.GetInstance().unserialize();
			TilesetStore.GetInstance().unserialize();
			GameConfig.DebugLog("Map Loaded");
			if (game.Count > 0) {
				loadGame(0);
			}
			else {
				callbackLoad();
			}
		}
	}
	
	protected void loadGame(int step) {
		if (step == 0) GameConfig.DebugLog("Game Loading");

		GameConfig.DebugLog("Load : " + getFileName(game[step]) + " " + Time.realtimeSinceStartup);
	
		LevelSerializer.LoadObjectTreeFromFile(getPathQuestName(game[step]), loadGameEnd);
	}	

	protected void loadGameEnd(LevelLoader levelLoader) {
		loadGameStep++;
		if (loadGameStep < game.Count) {
			loadGame(loadGameStep);
		}
		else {
			GameConfig.DebugLog("Game Loaded");
			callbackLoad();
		}
	}
	

	
	public static string getSaveGame() {
		// init must run first; while rootPath is still null the concatenation gives just "/Saves".
		string folder = GameSave.rootPath + "/Saves";
		if (!Directory.Exists(folder)) {
			Directory.CreateDirectory(folder);
		}
		return folder;
	}

	public static bool hasFolderDLCNecropolis() {
		return true;
	}

	protected string getPathGame() {
		string path = Singleton<GameConfig>.Instance.getProfilePath() + "/game";
		if (!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		
		return path;
	}

	public string getPathPlayer() {
		string path = getPathGame() + "/player";
		if (!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		
		return path;
	}

	public string getPathQuest() {
		// Example: idCurrentFloor 2 gives <profile>/game/quest2, so changing the floor before a
		// save or load switches to another folder.
		string path = getPathGame() + "/quest" + idCurrentFloor;
		if (!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		
		return path;
	}	
	
	protected string getPathQuestName(GameObject go) {
		return getPathQuest() + "/" + getFileName(go);
	}

	protected string getPathPlayerName(GameObject go) {
		return getPathPlayer() + "/" + getFileName(go);
	}

	protected string getPathPersistantName(GameObject go) {
		return Singleton<GameConfig>.Instance.getPersistantPath() + "/" + getFileName(go);
	}

	protected string getFileName(GameObject go) {
		// Two listed objects with the same name map to the same file, and the later write replaces
		// the earlier one.
		return go.name + ".txt";
	}
	
	



}
