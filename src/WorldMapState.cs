/*
 * Runs the world map as a state machine. changeState stores the state, does that state's work,
 * notifies UI, camera and save listeners, then recurses while a case has set nextState to a
 * different value. A new quest is built across three consecutive frames through Update's trigger
 * flags, whereas a loaded game is rebuilt within one GameLoaded call. Delayed transitions use
 * Invoke with one shared pending slot. The class also saves and loads its own fields through a
 * WorldMapStateIOS file.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ZenvivexLibrary;

public class WorldMapState : MonoBehaviour {
	public enum State {
		None,
		NewQuest,
		StartLoaded,GameLoaded,InitGame,

		GameReady,
		PlayerFocus,	PlayerMoving,
		EnemyRush,
		
		IntroStart,
		IntroEnd,
		
		EndStart,
		EndEnd,
		GameoverStart,
		GameoverEnd,
		
		EventStart,
		EventStarted,
		EventEnd,
		
		BattleStart,
		Battle,
		BattleEnd,
		BattleEnded,
		
		ItemDrag,
		ItemDrop,
		
		TeamOpen,
		TeamClose,
		LevelUpOpen,
		LevelUpClose,
		HireOpen,
		HireClose,
		BlacksmithOpen,
		BlacksmithClose,
		MapOpen,
		MapClose,
		RestOpen,
		RestSleep,
		RestClose,
		MerchantOpen,
		MerchantClose,
		InventoryOpen,
		InventoryClose,
		
		QuestAccomplished,
		EndMap,
		EndGame,
		
		NCPAllQuest,
		NCPAllQuestEnd
	};
	public bool isANewGame=false;
	
	public State currentState=State.None;
	/// <summary>
	/// Single slot shared by both delayed variants; a later delayed call overwrites an earlier
	/// pending state.
	/// </summary>
	private State delayedState=State.None;
	/// <summary>
	/// Cases write a follow-up state here; it is reset to the incoming state at the start of each
	/// changeState.
	/// </summary>
	public State nextState=State.None;
	
	public int indexEventBuilding=0;
	/// <summary>
	/// Set by goBattle and cleared at BattleEnded; the Battle and BattleEnded cases dereference it.
	/// </summary>
	[System.NonSerialized, DoNotSerialize] public BattleParams currentBattle;
	
	[System.NonSerialized, DoNotSerialize] public EventBuilding currentBuilding;
	[System.NonSerialized, DoNotSerialize] public EventNPC currentCharacter;
	
	/// <summary>
	/// One-shot switch: setting it false skips the InGame interface on the next PlayerFocus, after
	/// which it is true again.
	/// </summary>
	public bool changeInterfaceIngame=true;
	
	/// <summary>
	/// Mirrors WorldMap.saveFile with a separate file, so the two must be read back together for a
	/// consistent state.
	/// </summary>
	public void save() {
		WorldMapStateIOS SDSave=new WorldMapStateIOS(this);
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Singleton<GameSave>.Instance.getPathQuest()+"/worldmapstate.txt");
		bf.Serialize(file, SDSave);
		file.Close();
		
		Debug.Log ("Save WorldMapState");
	}
	public void load() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Open(Singleton<GameSave>.Instance.getPathQuest()+"/worldmapstate.txt", FileMode.Open);
		WorldMapStateIOS SDTest = (WorldMapStateIOS) bf.Deserialize(file);
		file.Close();
		
		SDTest.load(this);
		
		Debug.Log ("Load WorldMapState");
	}
	
	public static WorldMapState GetInstance() {
		return GameObject.FindGameObjectWithTag("ManagerWorldMap").GetComponent<WorldMapState>();
	}
	
	/// <summary>
	/// Only one step runs per frame, and each step arms the next, so steps 1, 2 and 3 land on three
	/// successive frames.
	/// </summary>
	public void Update() {
		if(newQuestStep1Trigger) {
			newQuestStep1Trigger=false;
			newQuestStep1();
			return;
		}
		if(newQuestStep2Trigger) {
			newQuestStep2Trigger=false;
			newQuestStep2();
			return;
		}
		if(newQuestStep3Trigger) {
			newQuestStep3Trigger=false;
			newQuestStep3();
			return;
		}
	}
	
	private bool newQuestStep1Trigger=false;
	private bool newQuestStep2Trigger=false;
	private bool newQuestStep3Trigger=false;
	public void newQuest() {
		newQuestStep1Trigger=true;
		UnitySingletonPersistent<UIGame>.Instance.preload();
	}
	/// <summary>
	/// Core player, time and meta state is reset only on a genuinely new quest; otherwise the
	/// existing player carries over to the new map.
	/// </summary>
	public void newQuestStep1() {
		WorldMap.GetInstance().seed=RandomConfig.seed;
		Debug.Log("World : New Seed "+WorldMap.GetInstance().seed);
		if(Singleton<GameConfig>.Instance.questState==GameConfig.QuestState.NewQuest) {
			MetaGame.GetInstance().newGame();
			
			WorldTime.GetInstance().initTime();
			Player.GetInstance().reset();
		}
		
		Singleton<GameSave>.Instance.newQuest();
		
		TileStore.GetInstance().newMap();
		TilesetStore.GetInstance().createTilesets();
		
		newQuestStep2Trigger=true;
	}
	/// <summary>
	/// Same build order as the GameLoaded case, except that events are created rather than loaded
	/// and tiles are painted with false instead of true.
	/// </summary>
	public void newQuestStep2() {
		GameConfig.DebugLog("3 : "+ Time.realtimeSinceStartup);
		EventStore.GetInstance().createEvents();
		GameConfig.DebugLog("4 : "+ Time.realtimeSinceStartup);
		TilesetStore.GetInstance().paintRoads();
		GameConfig.DebugLog("5 : "+ Time.realtimeSinceStartup);
		TileStore.GetInstance().paintTiles(false);
		EventStore.GetInstance().prepareEvents();
		GameConfig.DebugLog("6 : "+ Time.realtimeSinceStartup);
		HeroStore.GetInstance().initHero();
		GameConfig.DebugLog("7 : "+ Time.realtimeSinceStartup);
		
		newQuestStep3Trigger=true;
	}
	/// <summary>
	/// A continuing quest advances time by zero minutes, which runs the time update without moving
	/// the clock; InitGame follows.
	/// </summary>
	public void newQuestStep3() {
		if(Singleton<GameConfig>.Instance.questState==GameConfig.QuestState.NewQuest) {
			Player.GetInstance().newMap();
		} else {
			WorldTime.GetInstance().addMinutes(0);
		}
		
		GameConfig.DebugLog("8 : "+ Time.realtimeSinceStartup);
		
		changeState(WorldMapState.State.InitGame);
	}
	
	/// <summary>
	/// currentState changes at once, so canSave and isInBattle see the new state, but the state's
	/// work runs only after the delay. If two delayed calls overlap, the first Invoke to fire
	/// cancels the other and applies the later state.
	/// </summary>
	public void changeState(WorldMapState.State state,float delay) {
		currentState=state;
		
		delayedState=state;
		GameConfig.DebugLog("Delay : "+state);
		Invoke("changeStateDelay",delay);
	}
	public void changeStateDelay() {
		CancelInvoke("changeStateDelay");
		GameConfig.DebugLog("Delay Ok : "+delayedState);
		changeState(delayedState);
	}
	
	/// <summary>
	/// Only sets currentState after the delay; no case code runs and no listener is notified.
	/// </summary>
	public void changeStateHard(WorldMapState.State state,float delay) {
		delayedState=state;
		GameConfig.DebugLog("Delay : "+state);
		Invoke("changeStateHardDelay",delay);
	}
	public void changeStateHardDelay() {
		CancelInvoke("changeStateHardDelay");
		GameConfig.DebugLog("Delay Ok : "+delayedState);
		currentState=delayedState;
	}
	
	/// <summary>
	/// The camera hears about the state before the case runs, and the other listeners after it.
	/// </summary>
	public void changeState(WorldMapState.State state) {
		currentState=state;
		nextState=state;
		
		GameConfig.DebugLog(state);
		
		WorldCamera.GetInstance().setState(state);
		
		switch(state) {
		case State.NewQuest:
			// isANewGame only becomes true on floor 1; PlayerFocus consumes it to run the opening
			// sequence once.
			if(WorldFloorStore.GetInstance().floorCurrent==1) {
				isANewGame=true;
			}
			
			if (SteamManager.Initialized) {
				string difficultyName="NORMAL";
				// The stat names the floor just completed: floorCurrent 3 sets the stat for floor
				// 2, and floor 1 sets none.
				int floor=WorldFloorStore.GetInstance().floorCurrent-1;
				if(floor!=0) {
					if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal) {
						difficultyName="EASY";
					}
					Steamworks.SteamUserStats.SetStat("WIN_FLOOR_"+floor+"_"+difficultyName, 1);
				}
			}

			WorldMap.GetInstance().seed=RandomConfig.seed;
			RandomConfig.seed=WorldMap.GetInstance().seed;
			
			GameConfig.inGame=true;
			
			GameConfig.FloorType floorType=WorldFloorStore.GetInstance().getFloorCurrentType();
			Singleton<AssetUIStore>.Instance.loadTextures(floorType);
			
			// nextState still equals NewQuest here, so no chaining happens; InitGame arrives from
			// newQuestStep3 two frames later.
			newQuest();
			break;
		case State.StartLoaded:
			
			break;
		// Everything is rebuilt synchronously from the saved seed and saved data; InitGame then
		// runs through the chain below.
		case State.GameLoaded:
			GameConfig.FloorType floorType2=WorldFloorStore.GetInstance().getFloorCurrentType();
			Singleton<AssetUIStore>.Instance.loadTextures(floorType2);
			
			isANewGame=false;
			
			GameConfig.gameReady=false;
			GameConfig.inGame=true;
			
			RandomConfig.seed=WorldMap.GetInstance().seed;
			Debug.Log("World : Load Seed "+RandomConfig.seed);
			
			TileStore.GetInstance().initStuff();
			TilesetStore.GetInstance().createTilesets();
			EventStore.GetInstance().loadEvents();
			TilesetStore.GetInstance().paintRoads();
			TileStore.GetInstance().paintTiles(true);
			EventStore.GetInstance().prepareEvents();
			Player.GetInstance().loaded();
			HeroStore.GetInstance().loadHero();
			WorldTime.GetInstance().load();
			
			nextState=State.InitGame;
			break;
		// The world camera bounds widen to 0 to 1000, undoing any battle bounds. gameReady is set
		// true before the hero checks its tile's event.
		case State.InitGame:
			PoolSpawnsSystem.PreloadAllObjects();
			
			GameConfig.blockInput=true;
			GameConfig.gameReady=false;
			Singleton<BattleLibrary>.Instance.init();
			
			UnitySingletonPersistent<GameManager>.Instance.hide();
			
			DontDestroyOnLoad(WorldMap.GetInstance().gameObject);
			
			WorldMap.GetInstance().hero.setState(state);
			
			WorldCamera.GetInstance().boundsBottomLeft=Vector3.zero;
			WorldCamera.GetInstance().boundsTopRight=Vector3.one*1000f;
			
			WorldCamera.GetInstance().moveToTile(WorldMap.GetInstance().hero.tileCoord);
			
			GameConfig.gameReady=true;
			WorldMap.GetInstance().hero.checkEvent();
			
			// Either the intro or the player-focus state follows right away through the chain at
			// the end.
			if(GameConfig.SHOW_INTRO && isANewGame) {
				nextState=State.IntroStart;
			} else {
				nextState=getPlayerState();
			}
			
			if(WorldFloorStore.GetInstance().currentQuest is QuestFloorEnd) {
				Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_TENSION");
			}

			Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGame);
			
			// On a new quest this branch skips starting music; showPopup can start it later.
			if(Singleton<GameConfig>.Instance.questState!=GameConfig.QuestState.NewQuest) {
				WorldCamera.GetInstance().playMusic();
				WorldCamera.GetInstance().playAmbiance();
			}
			
			break;
		case State.GameReady:
			
			nextState=State.PlayerFocus;
			break;
		case State.PlayerFocus:
			if(changeInterfaceIngame) {
				Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGame);
			}
			changeInterfaceIngame=true;

			WorldTime.GetInstance().setWeather();
			
			// The first focus of a new game forces rain, starts the night tween, hides the UI and
			// schedules the intro 0.5 s later; clearing the flag keeps this from repeating.
			if(isANewGame) {
				isANewGame=false;
				WorldTime.GetInstance().currentWeather=WorldTime.WeatherState.Rain;
				WorldTime.GetInstance().setWeather();

				WorldCamera.GetInstance().setTweenNight(1f,0f,null);
				UnitySingletonPersistent<UIGame>.Instance.hideUI();
				Invoke("startEvtIntro",0.5f);
			}
			break;
		case State.PlayerMoving:
			
			break;
		case State.EnemyRush:
			// rien
			break;
		case State.BattleStart:
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_fight",this.gameObject);
			WorldCamera.GetInstance().hideBgBlack(0f,null);
			Singleton<BattleLibrary>.Instance.startBattle();
			break;
		case State.Battle:
			Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattle);
			
			WorldCamera.GetInstance().playAmbiance();

			// Camera bounds come from the battle map built in goBattle; night and weather are
			// turned off for the fight.
			WorldCamera.GetInstance().boundsBottomLeft=currentBattle.map.getBoundsBottomLeft();
			WorldCamera.GetInstance().boundsTopRight=currentBattle.map.getBoundsTopRight();
			WorldCamera.GetInstance().moveToTile(currentBattle.map.getCameraCenter(),false);

			WorldCamera.GetInstance().disableNight();
			WorldCamera.GetInstance().disableWeather();
			Singleton<Battle>.Instance.init();
			break;
		case State.BattleEnd:
			Singleton<BattleLibrary>.Instance.endBattle();
			break;
		case State.BattleEnded:
			WorldCamera.GetInstance().playAmbiance();

			WorldCamera.GetInstance().boundsBottomLeft=Vector3.zero;
			WorldCamera.GetInstance().boundsTopRight=Vector3.one*1000f;
			WorldCamera.GetInstance().moveToTile(WorldMap.GetInstance().hero.tileCoord,false);

			WorldCamera.GetInstance().enableNight();
			WorldCamera.GetInstance().enableWeather();   
			
			// A won battle calls endFightWin on the event's fight action.
			if(currentBattle.hEvent!=null && currentBattle.winState==Battle.BattleWinState.Win) {
				currentBattle.hEvent.actFight.endFightWin();
			}
			
			currentBattle=null;
			Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGame);
			break;
		case State.EndMap:
			WorldCamera.GetInstance().end();
			break;
		case State.EndGame:
			UnitySingletonPersistent<UIGame>.Instance.loseEnd();
			break;
		}

		// Listeners see every state in order, including chained ones: GameLoaded is reported, then
		// InitGame, then PlayerFocus.
		WorldMapUI.GetInstance().setState(state);
		UnitySingletonPersistent<UIGame>.Instance.setStateWorld(state);
		UnitySingletonPersistent<UINotification>.Instance.setStateWorld(state);
		Singleton<GameSave>.Instance.setState(state);
		
		// The recursion stops at a state whose case leaves nextState equal to it, such as
		// PlayerFocus or BattleStart.
		if(nextState!=currentState) {
			changeState(nextState);
		}
	}
	
	public void wait(int nbMinutes,System.Action callback) {
		wait(nbMinutes,0.5f,callback);
	}
	public void wait(int nbMinutes,float time,System.Action callback) {
		wait(nbMinutes,time, callback,stepWait);
	}
	/// <summary>
	/// Time advances in nbMinutes/60 steps, at least one, that share nbMinutes: 150 minutes gives
	/// 2 steps of 75, 30 minutes one step of 30. Each step fades for time/(nbMinutes/60), so 0.5 s
	/// over 120 minutes gives 0.25 s per step.
	/// </summary>
	public void wait(int nbMinutes,float time,System.Action callback,System.Action callbackStep) {
		int divideTime=nbMinutes/60;
		if(divideTime==0) {
			divideTime=1;
		}
		
		// Under an hour, the divisor is a fraction, so one step fades longer than time: 30 minutes
		// with 0.5 s gives a 1 s step.
		float dtFade=time/(nbMinutes/60f);
		
		WorldTime.GetInstance().addMinutes(nbMinutes/divideTime, divideTime, dtFade,callback,callbackStep);
	}
	/// <summary>
	/// First-time players go straight to IntroStart; the others get the campaign-begin popup 0.5 s
	/// later, which also starts music.
	/// </summary>
	public void startEvtIntro() {
		if(ProfileSettings.GetInstance().isFirstTimePlay) {
			GetInstance().changeState(WorldMapState.State.IntroStart);
		} else {
			Invoke("showPopup",0.5f);
		}
	}
	public void showPopup() {
		EventStoryCampaignBegin evt=new EventStoryCampaignBegin();
		evt.dispatch();
		
		WorldCamera.GetInstance().playMusic();
		WorldCamera.GetInstance().playAmbiance();
	}
	/// <summary>
	/// The win is recorded in the hall of fame and persistent data is written before the current
	/// quest save is deleted.
	/// </summary>
	public void winTheGame() {
		if (SteamManager.Initialized) {
			string difficultyName="NORMAL";
			if(Player.GetInstance().currentDifficulty==GameConfig.Difficulty.Normal) {
				difficultyName="EASY";
			}
			Steamworks.SteamUserStats.SetStat("WIN_GAME_"+difficultyName, 1);
		}

		Adjust.trackEvent("YOUR_EVENT_TOKEN", null);
		MetaGame.GetInstance().endGame();
		MetaGame.GetInstance().saveHallOfFame(GameStats.STATUS.WIN);

		Singleton<GameSave>.Instance.savePersistant();
		Singleton<GameSave>.Instance.deleteGame();
	}
	
	/// <summary>
	/// Default per-step callback for wait: it clears the time break flag after each step.
	/// </summary>
	private void stepWait() {
		WorldTime.GetInstance().breakAddMinutes=false;
	}
	
	public void goBattle(BattleParams paramsB) {
		currentBattle=paramsB;
		// The map must exist before BattleStart, because the Battle case reads currentBattle.map
		// for camera bounds.
		paramsB.createMap();
		changeState(WorldMapState.State.BattleStart);
	}
	public bool isInBattle() {
		// BattleEnded is excluded, so WorldMap.canSave can pass again as soon as the battle
		// closes.
		State[] states= {State.BattleStart,State.Battle,State.BattleEnd};
		if(ArrayUtils.isInArray(currentState,states)) {
			return true;
		}
		return false;
	}
	
	public State getPlayerState() {
		return State.PlayerFocus;
	}
}
