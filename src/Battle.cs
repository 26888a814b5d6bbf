/*
 * Singleton that runs one battle from start to finish. init resets every battle singleton, loads
 * the current battle's settings, and sets up units, data, prefabs, skills and turns before
 * entering InitGame. Update then acts on the status field: Init schedules the start, and Ok ticks
 * the active unit, the turn manager and the UI on every frame. endBattle hands the result back to
 * the world map, and hide clears pooled objects, state and every battle layer.
 */
using UnityEngine;

public class	Battle : Singleton<Battle> {
	public enum BattleStatus
	{
		Off,
		Init,
		CreateBattle,
		BeginBanner,
		Ok
	}

	public enum BattleWinState
	{
		Win,
		Lose
	}

	//#########################################################"
	// Variables
	public Battle.BattleStatus	currentBattleStatus;
	public BattleParams			battleParams;
	public Battle.BattleWinState	winState;
	//#########################################################"
	// Functions

	public void	reset() {
		// winState is set back to Win on every reset, so a battle that never records a result
		// counts as won.
		currentBattleStatus	= BattleStatus.Off;
		battleParams		= null;
		winState			= BattleWinState.Win;

		// Cancels a pending startGame Invoke, so a reset during the one-second delay does not
		// start a turn afterwards.
		CancelInvoke();

		Singleton<BattleData>.Instance.reset();
		Singleton<BattleState>.Instance.reset();
		Singleton<Library>.Instance.reset();
		Singleton<IAManager>.Instance.reset();
		Singleton<SkillManager>.Instance.reset();
		Singleton<UnitsManager>.Instance.reset();
		Singleton<TurnManager>.Instance.reset();
		UnitySingletonPersistent<BattleUI>.Instance.reset();
	}

	public void	init() {
		GameConfig.DebugLog("Battle Init");
		// The reset comes first so that no state from an earlier battle leaks into loading.
		this.reset();
		TileArea.cacheResult(15); // Taille maximum de la carte de bataille

		WorldMapState.GetInstance().currentBattle.loadSettings();

		// Units are loaded before the data and prefab setup, and are initialized only after both.
		Singleton<UnitsManager>.Instance.load();
		Singleton<BattleData>.Instance.initData();
		Singleton<Library>.Instance.initPrefab();
		Singleton<UnitsManager>.Instance.init();
		Singleton<SkillManager>.Instance.init();
		Singleton<TurnManager>.Instance.init();

		Singleton<BattleState>.Instance.changeState(BattleState.State.InitGame);
	}

	private void	createBattle() {
		currentBattleStatus	= BattleStatus.CreateBattle;
		// createBattle moves the status off Init, so Update schedules startGame only once. The
		// first turn begins one second later.
		Invoke("startGame", 1f);
	}

	public void	displayUI() {
		UnitySingletonPersistent<BattleUI>.Instance.displayUI();
	}

	void		startGame() {
		Singleton<BattleState>.Instance.changeState(BattleState.State.TeamBeginTurn);
	}
	
	void Update () {
		if (currentBattleStatus == BattleStatus.Init) {
			createBattle();
		} else if (currentBattleStatus == BattleStatus.Ok) {
			if (Singleton<UnitsManager>.Instance.activeUnit != null)
				Singleton<UnitsManager>.Instance.activeUnit.update();
			Singleton<TurnManager>.Instance.update();
			UnitySingletonPersistent<BattleUI>.Instance.refreshUI();
		}
	}

	public void endBattle() {
		MetaGame.GetInstance().endBattle();
		// battleParams must still be set here, since reset nulls it. The result is copied into it
		// before the world map moves to BattleEnd.
		battleParams.winState = Singleton<Battle>.Instance.winState;
		WorldMapState.GetInstance().changeState(WorldMapState.State.BattleEnd);
	}

	public void hide() {
		// Reset objects
		PoolSpawnsSystem.resetAllObject();
		reset();

		// Détruis les layers de bataille
		foreach (Transform t in Singleton<BattleLayer>.Instance.transform) {
			// Destroy defers removal to the end of the frame, so the children stay in place while
			// this loop walks them.
			Destroy(t.gameObject);
		}
		foreach (Transform t in Singleton<ProjectileLayer>.Instance.transform) {
			Destroy(t.gameObject);
		}
		foreach (Transform t in Singleton<UIForeGroundLayer>.Instance.transform) {
			Destroy(t.gameObject);
		}
		foreach (Transform t in Singleton<UILayer>.Instance.transform) {
			Destroy(t.gameObject);
		}
		foreach (Transform t in Singleton<UIUnitLayer>.Instance.transform) {
			Destroy(t.gameObject);
		}
	}

	public bool			needFOV() {
		// Ne PAS calculer le FOV dans les donjons d'interieurs car les maps sont trop grandes.
		if (battleParams.tileset == TilesetLibrary.TILESET.INTERIOR || battleParams.tileset == TilesetLibrary.TILESET.CAVERN_INTERIOR || battleParams.tileset == TilesetLibrary.TILESET.CASTLE_INTERIOR || battleParams.tileset == TilesetLibrary.TILESET.TOWER_INTERIOR)
			return (false);
		// Ne PAS calculer le FOV si on a la longue vue.
		Item item = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_SPYGLASS);
		// An inventory entry with the EMPTY id counts as having no spyglass. battleParams must be
		// set before this method is called.
		if (item != null && item.id != ItemLibrary.ITEM.EMPTY)
			return (false);
		return (true);
	}
}
