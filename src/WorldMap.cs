/*
 * Spawns the hero when the world map scene wakes, then in Start picks between resuming a saved
 * quest and building a new one by driving WorldMapState. It also reads and writes its own part of
 * a save through a WorldMapIOS snapshot file in the quest folder. Quicksaves pass through canSave,
 * which checks WorldMapState's current state and the army. Losing focus, pausing and quitting each
 * trigger such a gated quicksave.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Holoville.HOTween;

public class WorldMap : MonoBehaviour {
	public bool revealMap=false;
	/// <summary>
	/// Stays -1 until a new quest copies RandomConfig.seed into it; GameLoaded and resetRandom copy
	/// it back so generation repeats.
	/// </summary>
	public int seed=-1;
	/// <summary>
	/// Not saved: Awake instantiates a fresh hero every time the scene starts.
	/// </summary>
	[System.NonSerialized, DoNotSerialize] public Hero hero;
	
	/// <summary>
	/// File.Create overwrites any earlier worldmapios.txt; the WorldMapIOS snapshot is built from
	/// this component's fields.
	/// </summary>
	public void saveFile() {
		WorldMapIOS SDSave=new WorldMapIOS(this);
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Singleton<GameSave>.Instance.getPathQuest()+"/worldmapios.txt");
		bf.Serialize(file, SDSave);
		file.Close();
		
		Debug.Log ("Save WorldMap");
	}
	/// <summary>
	/// FileMode.Open throws when the file does not exist; the deserialized snapshot then copies its
	/// values back onto this component.
	/// </summary>
	public void load() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Open(Singleton<GameSave>.Instance.getPathQuest()+"/worldmapios.txt", FileMode.Open);
		WorldMapIOS SDTest = (WorldMapIOS) bf.Deserialize(file);
		file.Close();
		
		SDTest.load(this);
		
		Debug.Log ("Load WorldMap");
	}
	
	/// <summary>
	/// Searches by tag on every call; FindGameObjectWithTag returns null when nothing carries the
	/// tag, so GetComponent then throws.
	/// </summary>
	public static WorldMap GetInstance() {
		return GameObject.FindGameObjectWithTag("ManagerWorldMap").GetComponent<WorldMap>();
	}

	void Awake() {
		UnitySingletonPersistent<UIGame>.Instance.gameObject.SetActive(true);
		UnitySingletonPersistent<BattleUI>.Instance.gameObject.SetActive(true);
		HexaTileArea.cacheResult(6);
		
		GameObject instanceHero;
		// The DLC flag only chooses the prefab; both prefabs must carry a Hero component for the
		// lines below.
		if(Player.GetInstance().isHeroDLCActivated) {
			instanceHero=Instantiate(EventLibrary.GetInstance().heroMediumPrefab) as GameObject;
		} else {
			instanceHero=Instantiate(EventLibrary.GetInstance().heroPrefab) as GameObject;
		}
		instanceHero.transform.parent=WorldContainer.GetInstance().transform;
		hero=instanceHero.GetComponent<Hero>();
		hero.initSprite();
	}
	void Start () {
		HOTween.Init(true, true, false);

		WorldMapUI.GetInstance().init();
		GameConfig.DebugLog(Singleton<GameConfig>.Instance.questState);
		// A load request enters StartLoaded first; if no serializer run is active and no save
		// loads, control falls through to a fresh NewQuest.
		if (Singleton<GameConfig>.Instance.questState==GameConfig.QuestState.LoadQuest) {
			WorldMapState.GetInstance().changeState(WorldMapState.State.StartLoaded);
			if(LevelSerializer.IsDeserializing) {
				return;
			}
			if(LoadLevel()) {
				return;
			}
		}
		WorldMapState.GetInstance().changeState(WorldMapState.State.NewQuest);
	}
	
	private bool LoadLevel() {
		// endLoad is handed to GameSave as the completion callback, so GameLoaded begins only
		// after the load finishes, plus 0.2 s.
		if(Singleton<GameSave>.Instance.load(endLoad)) {
			return true;
		} else {
			GameConfig.DebugLog("Pas de sauvegarde");
		}
		return false;
	}
	private void endLoad() {
		WorldMapState.GetInstance().changeState(WorldMapState.State.GameLoaded,0.2f);
	}
	/// <summary>
	/// Saving is refused during battle, while the map is starting, loading or running an event, and
	/// when the army has no units.
	/// </summary>
	public bool canSave() {
		if(WorldMapState.GetInstance().isInBattle()) {
			return false;
		}
		WorldMapState.State[] states= {WorldMapState.State.NewQuest,WorldMapState.State.GameLoaded,WorldMapState.State.StartLoaded,
			WorldMapState.State.EventStart,WorldMapState.State.EventStarted,WorldMapState.State.EventEnd};
		
		if(ArrayUtils.isInArray(WorldMapState.GetInstance().currentState,states)) {
			return false;
		}
		if(Army.GetInstance().units.Count==0) {
			return false;
		}
		return true;
	}
	public bool canHelp() {
		if(WorldMapState.GetInstance().isInBattle()) {
			return true;
		}
		WorldMapState.State[] states= {WorldMapState.State.PlayerFocus};
		
		if(ArrayUtils.isInArray(WorldMapState.GetInstance().currentState,states)) {
			return true;
		}
		return false;
	}
	public void quicksave() {
		quicksave(false);
	}
	/// <summary>
	/// force skips every canSave check, so a save can be written mid-battle or with an empty army.
	/// </summary>
	public void quicksave(bool force) {
		if (!force && !canSave()) {
			return;
		}
		Singleton<GameSave>.Instance.saveGame();
	}
	public void save() {
		Singleton<GameSave>.Instance.saveAll();		
	}
	public void quit() {
		WorldCamera.GetInstance().end();
		hero.reset();
	}
	/// <summary>
	/// Bounds are inclusive: with size.x 20, x from 0 to 19 passes and 19.5 fails; z is ignored.
	/// </summary>
	public bool inMap(Vector3 pos) {
		if (pos.x<0 || pos.y<0 || pos.x>WorldConfig.size.x-1 || pos.y>WorldConfig.size.y-1) {
			return false;
		}
		return true;
	}
	public void resetRandom() {
		RandomConfig.seed=seed;
	}
	/// <summary>
	/// The type must be a Quest subclass with a public parameterless constructor, otherwise
	/// CreateInstance or the cast throws after EndMap has already run.
	/// </summary>
	public void goToFloor(System.Type type) {
		WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
		
		Quest nQuest=(Quest) System.Activator.CreateInstance(type);
		GuildState.GetInstance().changeQuest(nQuest);
		
	}
	
	/// <summary>
	/// These three hooks call the unforced quicksave, so canSave still decides whether anything is
	/// written.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		if(!focusStatus) {
			quicksave();
		}
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus) {
			quicksave();
		}
	}
	
	void OnApplicationQuit()
    {
		quicksave();
    }
}
