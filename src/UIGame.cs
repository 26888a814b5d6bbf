/*
 * Acts as the persistent hub for the in-game interface: it holds Inspector references to the top
 * and bottom bars and every game window, and moves them through the run's lifecycle. Start builds
 * the options window that fits the device, preload and Update briefly switch all windows on and
 * then off again, and setStateWorld passes each world-map state to every window, BattleUI and the
 * window manager. play begins a run, either through the hire window or with a default hero. lose
 * and loseEnd are coroutines that record the defeat, show the game-over window and then return to
 * the main menu.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIGame : UnitySingletonPersistent<UIGame>
{
	public UITransactions transactions;

	public UIPanel worldPanel;

	public UICamera cameraUI;

	public UITopBar topBar;

	public UIBottomBar bottomBar;

	public UIEvent eventWindow;

	public UIIntro introWindow;

	public UIEnd endWindow;

	public UIGameover gameoverWindow;

	public UIHire hireWindow;

	public UITeam teamWindow;

	public UILevelUp levelUpWindow;

	public UIInventory inventoryWindow;

	public UIMap mapWindow;

	public UIRest restWindow;

	public UIMerchant merchantWindow;

	public UIBlacksmith blacksmithWindow;

	public UINCPQuest ncpQuestWindow;

	public UINCPQuestEnd ncpQuestEndWindow;

	/// <summary>
	/// Set by preload and cleared by endPreload. Update checks it, so the windows switched on by
	/// preload are switched off again on the next Update call.
	/// </summary>
	private bool hasPreload;

	public UIAutoClose autoClose;

	public UIWindowOptions windowOptions;

	public GameObject containerOptions;

	public UIWindowDLCNecropolis windowDLCNecropolis;

	public UIWindowFullGame windowFullGame;

	public GameObject overlayDLCBuy;

	/// <summary>
	/// The desktop and touch checks are independent. If both are true, the touch window is created
	/// last and becomes windowOptions. If neither is true, windowOptions keeps whatever was
	/// assigned in the Inspector. The layer is set on the prefab before instantiating, so the copy
	/// already matches the container's layer.
	/// </summary>
	public void Start()
	{
		if (DeviceUtils.isDesktop())
		{
			UIGame.SetLayerOnAll(Singleton<AssetUIStore>.Instance.prefabWindowOptionPC, this.containerOptions.layer);
			GameObject gameObject = UnityEngine.Object.Instantiate(Singleton<AssetUIStore>.Instance.prefabWindowOptionPC) as GameObject;
			gameObject.transform.parent = this.containerOptions.transform;
			this.windowOptions = gameObject.GetComponent<UIWindowOptions>();
		}
		if (DeviceUtils.isTouch())
		{
			UIGame.SetLayerOnAll(Singleton<AssetUIStore>.Instance.prefabWindowOptionTouch, this.containerOptions.layer);
			GameObject gameObject2 = UnityEngine.Object.Instantiate(Singleton<AssetUIStore>.Instance.prefabWindowOptionTouch) as GameObject;
			gameObject2.transform.parent = this.containerOptions.transform;
			this.windowOptions = gameObject2.GetComponent<UIWindowOptions>();
		}
		this.overlayDLCBuy.SetActive(false);
	}

	/// <summary>
	/// Passing true includes inactive children, and the list also contains obj's own Transform, so
	/// the root object gets the layer as well.
	/// </summary>
	private static void SetLayerOnAll(GameObject obj, int layer)
	{
		Transform[] componentsInChildren = obj.GetComponentsInChildren<Transform>(true);
		foreach (Transform transform in componentsInChildren)
		{
			transform.gameObject.layer = layer;
		}
	}

	public void Update()
	{
		if (this.hasPreload)
		{
			this.endPreload();
		}
	}

	/// <summary>
	/// Tweens are killed before the windows are hidden and the world map quits. Both quit and
	/// loseEnded call this before leaving for the main menu.
	/// </summary>
	public void reset()
	{
		Holoville.HOTween.HOTween.Kill();
		this.eventWindow.gameObject.SetActive(false);
		this.introWindow.gameObject.SetActive(false);
		this.endWindow.gameObject.SetActive(false);
		this.gameoverWindow.gameObject.SetActive(false);
		this.hireWindow.gameObject.SetActive(false);
		this.teamWindow.gameObject.SetActive(false);
		this.levelUpWindow.gameObject.SetActive(false);
		this.inventoryWindow.gameObject.SetActive(false);
		this.mapWindow.gameObject.SetActive(false);
		this.restWindow.gameObject.SetActive(false);
		this.merchantWindow.gameObject.SetActive(false);
		this.blacksmithWindow.gameObject.SetActive(false);
		this.ncpQuestWindow.gameObject.SetActive(false);
		this.ncpQuestEndWindow.gameObject.SetActive(false);
		WorldMap.GetInstance().quit();
		Singleton<UIWindowManager>.Instance.reset();
	}

	public void refreshUI()
	{
		this.setStateWorld(WorldMapState.GetInstance().currentState);
	}

	/// <summary>
	/// Every listener receives the state first. Only IntroStart (hide the bars) and GameReady (show
	/// the bars) then change visibility; any other state leaves the bars as they are.
	/// </summary>
	public void setStateWorld(WorldMapState.State state)
	{
		Singleton<UIWindowManager>.Instance.setStateWorld(state);
		this.bottomBar.setState(state);
		this.topBar.setState(state);
		this.eventWindow.setState(state);
		this.introWindow.setState(state);
		this.endWindow.setState(state);
		this.gameoverWindow.setState(state);
		this.hireWindow.setState(state);
		this.teamWindow.setState(state);
		this.levelUpWindow.setState(state);
		this.inventoryWindow.setState(state);
		this.mapWindow.setState(state);
		this.restWindow.setState(state);
		this.merchantWindow.setState(state);
		this.blacksmithWindow.setState(state);
		this.ncpQuestWindow.setState(state);
		this.ncpQuestEndWindow.setState(state);
		UnitySingletonPersistent<BattleUI>.Instance.setState(state);
		this.autoClose.setState(state);
		switch (state)
		{
		case WorldMapState.State.IntroStart:
			this.hideUI();
			break;
		case WorldMapState.State.GameReady:
			this.showUI();
			break;
		}
	}

	public void hideUI()
	{
		this.bottomBar.gameObject.SetActive(false);
		this.topBar.gameObject.SetActive(false);
		this.topBar.gaugeExhaust.gameObject.SetActive(false);
	}

	public void showUI()
	{
		this.bottomBar.gameObject.SetActive(true);
		this.topBar.gameObject.SetActive(true);
		this.topBar.gaugeExhaust.gameObject.SetActive(true);
	}

	/// <summary>
	/// Only Begin pushes the EndMap state to the bars and hides the in-game menu, while BattleUI
	/// receives the guild state for every value.
	/// </summary>
	public void setStateGuild(GuildState.State state)
	{
		GuildState.State state2 = state;
		if (state2 == GuildState.State.Begin)
		{
			this.topBar.setState(WorldMapState.State.EndMap);
			this.bottomBar.setState(WorldMapState.State.EndMap);
			UnitySingletonPersistent<UIMenuIngame>.Instance.hide(true);
		}
		UnitySingletonPersistent<BattleUI>.Instance.setState(state);
	}

	/// <summary>
	/// Does nothing outside a game, so there is no quicksave and no quit.
	/// </summary>
	public void saveAndQuit()
	{
		if (!GameConfig.inGame)
		{
			return;
		}
		WorldMap.GetInstance().quicksave();
		this.quit();
	}

	public void display(UIEventConfig config)
	{
		this.eventWindow.display(config);
	}

	/// <summary>
	/// Every window is activated together, and hasPreload makes Update deactivate them again
	/// through endPreload. The set of windows here must stay the same as in endPreload and reset.
	/// </summary>
	public void preload()
	{
		this.eventWindow.gameObject.SetActive(true);
		this.introWindow.gameObject.SetActive(true);
		this.endWindow.gameObject.SetActive(true);
		this.gameoverWindow.gameObject.SetActive(true);
		this.hireWindow.gameObject.SetActive(true);
		this.teamWindow.gameObject.SetActive(true);
		this.levelUpWindow.gameObject.SetActive(true);
		this.inventoryWindow.gameObject.SetActive(true);
		this.mapWindow.gameObject.SetActive(true);
		this.restWindow.gameObject.SetActive(true);
		this.merchantWindow.gameObject.SetActive(true);
		this.blacksmithWindow.gameObject.SetActive(true);
		this.ncpQuestWindow.gameObject.SetActive(true);
		this.ncpQuestEndWindow.gameObject.SetActive(true);
		this.hasPreload = true;
	}

	public void endPreload()
	{
		this.eventWindow.gameObject.SetActive(false);
		this.introWindow.gameObject.SetActive(false);
		this.endWindow.gameObject.SetActive(false);
		this.gameoverWindow.gameObject.SetActive(false);
		this.hireWindow.gameObject.SetActive(false);
		this.teamWindow.gameObject.SetActive(false);
		this.levelUpWindow.gameObject.SetActive(false);
		this.inventoryWindow.gameObject.SetActive(false);
		this.mapWindow.gameObject.SetActive(false);
		this.restWindow.gameObject.SetActive(false);
		this.merchantWindow.gameObject.SetActive(false);
		this.blacksmithWindow.gameObject.SetActive(false);
		this.ncpQuestWindow.gameObject.SetActive(false);
		this.ncpQuestEndWindow.gameObject.SetActive(false);
		this.hasPreload = false;
	}

	/// <summary>
	/// If the hero unit at index 1 or 2 is unlocked, the hire window opens with a single Hero at
	/// cost 0, marked as the beginning of the run. Otherwise the hero at index 0 is hired directly
	/// and the state jumps to GameReady.
	/// </summary>
	public void play()
	{
		WorldMapUI.GetInstance().transform.localScale = Vector3.one;
		WorldMap.GetInstance().hero.gameObject.SetActive(true);
		bool flag = false;
		if (MetaGame.GetInstance().unitIsUnlock(BattleConfig.UnitType.Hero, 1))
		{
			flag = true;
		}
		if (MetaGame.GetInstance().unitIsUnlock(BattleConfig.UnitType.Hero, 2))
		{
			flag = true;
		}
		if (flag)
		{
			// Writes through the singleton Instance rather than this. A null hEvent and
			// isBeginning mark this as the opening hire, not an event hire.
			UnitySingletonPersistent<UIGame>.Instance.hireWindow.hEvent = null;
			UnitySingletonPersistent<UIGame>.Instance.hireWindow.costs = new System.Collections.Generic.List<int>(1)
			{
				0
			};
			UnitySingletonPersistent<UIGame>.Instance.hireWindow.unitTypes = new System.Collections.Generic.List<BattleConfig.UnitType>(1)
			{
				BattleConfig.UnitType.Hero
			};
			UnitySingletonPersistent<UIGame>.Instance.hireWindow.isBeginning = true;
			UnitySingletonPersistent<UIGame>.Instance.hireWindow.show();
		}
		else
		{
			UIGame.hireDefaultHero();
			WorldMapState.GetInstance().changeState(WorldMapState.State.GameReady);
		}
	}

	public static void hireDefaultHero()
	{
		Army.GetInstance().hireMetaGame(BattleConfig.UnitType.Hero, 0);
	}

	public void openOption()
	{
		this.windowOptions.show();
	}

	public void closeOption()
	{
		this.windowOptions.hide();
	}

	public void quit()
	{
		this.reset();
		Singleton<AssetUIStore>.Instance.unloadTextures();
		UnitySingletonPersistent<GameManager>.Instance.goMainMenu();
	}

	public void lose()
	{
		base.StartCoroutine(this.loseBegin());
	}

	/// <summary>
	/// Each yield null spreads the work over separate frames. The meta save is written before the
	/// run's save is deleted. The game-over window is shown one frame after the bars are hidden and
	/// all windows are closed.
	/// </summary>
	private IEnumerator loseBegin()
	{
		yield return null;
		if (SteamManager.Initialized)
		{
			string text = "NORMAL";
			if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
			{
				text = "EASY";
			}
			// The stat name joins the current floor and a difficulty label: floor 3 gives
			// "LOSE_FLOOR_3_" followed by that label.
			string text2 = "LOSE_FLOOR_" + WorldFloorStore.GetInstance().floorCurrent + "_" + text;
			Steamworks.SteamUserStats.SetStat(text2, 1);
		}
		MetaGame.GetInstance().saveHallOfFame(GameStats.STATUS.DEAD);
		Singleton<GameSave>.Instance.savePersistant();
		Singleton<GameSave>.Instance.deleteGame();
		yield return null;
		base.gameObject.SetActive(true);
		UnitySingletonPersistent<UIGame>.Instance.hideUI();
		Singleton<UIWindowManager>.Instance.closeAll();
		yield return null;
		UnitySingletonPersistent<UIGame>.Instance.gameoverWindow.show();
		yield break;
	}

	public void loseEnd()
	{
		base.StartCoroutine(this.loseEnded());
	}

	/// <summary>
	/// Waits one frame, then closes windows, resets the UI and loads the main menu. Unlike quit, it
	/// does not unload textures.
	/// </summary>
	private IEnumerator loseEnded()
	{
		yield return 0;
		Singleton<UIWindowManager>.Instance.closeAll();
		this.reset();
		UnitySingletonPersistent<GameManager>.Instance.goMainMenu();
		yield break;
	}
}
