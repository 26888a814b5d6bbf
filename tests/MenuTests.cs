// Tests of the main menu jobs (2-9 of JOBS.md): new game, continue, options, hall of fame, achievements,
// mercenaries, credits and quit, through the menu's buttons as the boot joins them, and the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Base of the menu and platform tests. Puts back the engine settings and the static switches the tests change
/// (the text table, the billing and sign-in stand-ins; GameTest puts back GameConfig), and builds the levels the
/// boot loads ("UIMenu", "UIGame", "UIBattle") with the few objects their code reads, as the scenes would hold them.
/// </summary>
public abstract class MenuTest : GameTest
{
	/// <summary>
	/// Instance field initializers run before the constructor body, so these fields hold the engine
	/// and static values from before the constructor below changes them, and Dispose writes each of
	/// them back.
	/// </summary>
	readonly RuntimePlatform platform = Application.platform;
	readonly SystemLanguage language = Application.systemLanguage;
	readonly string resourcesRoot = Resources.root;
	readonly string rootPath = GameSave.rootPath;
	readonly int floor = GameSave.idCurrentFloor;
	readonly int screenWidth = Screen.width, screenHeight = Screen.height;
	readonly bool fullScreen = Screen.fullScreen;
	readonly int vSync = QualitySettings.vSyncCount;
	readonly bool blockClick = UIBottomBar.blockClick;

	protected UIMenu menu;
	protected GuildState guild;
	protected UIGame game;

	/// <summary>
	/// Every test starts from the same baseline: a Linux player in English, a touch build with no
	/// simulated control, not in game and on a first load, so results don't depend on the machine
	/// or on an earlier test.
	/// </summary>
	protected MenuTest() {
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.systemLanguage = SystemLanguage.English;
		Resources.root = null;
		GameConfig.buildType = GameConfig.BUILD_TYPE.TOUCH;
		GameConfig.simulateControl = GameConfig.Simulate.None;
		GameConfig.inGame = false;
		GameConfig.firstLoad = true;
		// The label asserts in the tests compare texts with keys such as "ui_victory" and
		// "hof_lose", and they run with this switch on.
		GameConfig.DEBUG_STRING_KEY = true;
		GameConfig.DISABLE_SOUND = false;
		GameConfig.UNLOCK_MERCENARIES_BASE = true;
		GameConfig.RESET_INAPP = false;
		GameConfig.ACTIVE_LANGUAGE_POLISH = true;
		UIBottomBar.blockClick = false;
		// The billing and sign-in statics are reset here and again in Dispose, so no test inherits
		// or leaves behind their state.
		IAP.resetForTest();
		PlayGameServices.resetForTest();
		TextManager.LoadLanguage(null);
	}

	/// <summary>
	/// Screen width and height can't be assigned in Unity, so the resolution is put back through
	/// SetResolution. base.Dispose runs last so GameTest's own cleanup follows these restores.
	/// </summary>
	public override void Dispose() {
		Application.platform = platform;
		Application.systemLanguage = language;
		Resources.root = resourcesRoot;
		GameSave.rootPath = rootPath;
		GameSave.idCurrentFloor = floor;
		Screen.SetResolution(screenWidth, screenHeight, fullScreen);
		QualitySettings.vSyncCount = vSync;
		UIBottomBar.blockClick = blockClick;
		IAP.resetForTest();
		PlayGameServices.resetForTest();
		TextManager.LoadLanguage(null);
		base.Dispose();
	}

	// ---- the boot up to the main menu ----

	/// <summary>Boots as the program does (FirstScene, GameManager.Start) up to GuildState Begin with the main menu
	/// shown.</summary>
	protected UIMenu OpenMenu() {
		// A fresh start of the program: its first menu visit also loads the in-game and battle UI levels.
		GameConfig.firstLoad = true;
		// Clearing both fields makes the RunUntil condition below wait for the new levels to set
		// them, instead of passing at once on objects from an earlier boot.
		menu = null;
		game = null;
		// Host.Scenes maps a level name to a builder delegate, so when the boot loads one of these
		// names, the matching method below runs in place of a scene file.
		Host.Scenes["UIMenu"] = MenuLevel;
		Host.Scenes["UIGame"] = GameLevel;
		Host.Scenes["UIBattle"] = BattleLevel;
		FirstScene.Load();
		// Begin switches the in-game UI off and shows the main window.
		Assert.True(Host.RunUntil(() => menu != null && !game.gameObject.activeSelf && menu.windowMenu.gameObject.activeSelf, 10f));
		Assert.Equal(GuildState.State.Begin, guild.currentState);
		// One more simulated second lets the windows finish their own timed hide (0.1 s after
		// Start) before the test clicks anything.
		Host.Run(1f);
		return menu;
	}

	/// <summary>The "UIMenu" level: GuildState (tag Guild), AssetUIStore with the two options window prefabs, UIMenu
	/// with the main window (its buttons), the windows it opens and the overlays; UIMenu.Awake builds the options
	/// window for the device.</summary>
	void MenuLevel() {
		GameObject guildObject = Go("Guild");
		guildObject.tag = "Guild";
		guild = guildObject.AddComponent<GuildState>();
		AssetUIStore assets = Go("AssetUIStore").AddComponent<AssetUIStore>();
		assets.prefabWindowOptionTouch = OptionsPrefab<UIWindowOptionsTouch>();
		assets.prefabWindowOptionPC = OptionsPrefab<UIWindowOptionsPC>();

		// The root starts inactive so UIMenu's Awake, and the Awake of every window under it, runs
		// only once all the fields below are set, when the root is activated at the end.
		GameObject root = Go("UIMenu", null, false);
		UIMenu m = root.AddComponent<UIMenu>();
		m.anchorCenter = Go("AnchorCenter", root);
		m.overlayDLCBuy = Go("OverlayDLCBuy", root);
		m.windowMenu = MainWindow(root);
		// Only the second difficulty button gets Hard. The first keeps its default difficulty,
		// which the tests expect to be Normal.
		m.windowNewGame = Window<UIWindowNewGame>(root, w => {
			w.unitShield = Btn<UIUnitShieldNewGame>("Shield", w.gameObject);
			w.unitShieldDLC = Btn<UIUnitShieldNewGame>("ShieldDLC", w.gameObject);
			w.unitShieldDLC.isDLC = true;
			w.btnsDifficulty.Add(Btn<BtnDifficulty>("Normal", w.gameObject));
			w.btnsDifficulty.Add(Btn<BtnDifficulty>("Hard", w.gameObject));
			w.btnsDifficulty[1].difficulty = GameConfig.Difficulty.Hard;
		});
		m.windowCredits = Window<UIWindowCredits>(root, w => Btn<BtnCancelCredits>("Close", w.gameObject));
		m.windowQuit = Window<UIWindowQuit>(root, w => {
			Btn<BtnQuitYes>("Yes", w.gameObject);
			Btn<BtnQuitNo>("No", w.gameObject);
		});
		m.windowHallOfFame = Window<UIWindowHallOfFame>(root, w => {
			w.game1 = HallOfFameRow(w.gameObject);
			w.game2 = HallOfFameRow(w.gameObject);
			w.game3 = HallOfFameRow(w.gameObject);
		});
		m.windowAchievements = Window<UIWindowAchievements>(root, w => w.prefabAchievement = AchievementPrefab());
		m.windowMercenaries = Window<UIWindowMercenaries>(root, w => {
			// Eleven shields, in the order the roster fills them. The tests rely on index 2 being
			// the Paladin and index 10 being the one the DarkDruid unlock opens.
			for (int i = 0; i < 11; i++) w.mercenaries.Add(Btn<UIUnitShield>("Shield" + i, w.gameObject));
			w.unitSheet = UnitSheet(w.gameObject);
		});
		m.windowBiography = Window<UIWindowBiography>(root);
		m.windowFullGame = Window<UIWindowFullGame>(root, w => w.btnBuy = Btn<BtnFullGameBuy>("Buy", w.gameObject));
		m.windowDLCNecropolis = Window<UIWindowDLCNecropolis>(root, w => {
			w.btnBuy = Btn<BtnDLCNecropolisBuy>("Buy", w.gameObject);
			Btn<BtnRestoreInApp>("Restore", w.gameObject);
		});
		// Activating the root here runs all the Awake calls at once, with every window already
		// wired.
		root.SetActive(true);
		menu = m;
	}

	/// <summary>The main window and its items (each an NGUI sprite button with its label).</summary>
	static UIWindowMenu MainWindow(GameObject parent) {
		return Window<UIWindowMenu>(parent, w => {
			// The load button is also kept in btnLoad so tests can reach it directly. The two
			// purchase buttons get their own fields and are not added to menuItems.
			w.menuItems.Add(Btn<GuildMenuNewGame>("NewGame", w.gameObject).gameObject);
			w.btnLoad = Btn<GuildMenuLoad>("Load", w.gameObject);
			w.menuItems.Add(w.btnLoad.gameObject);
			w.menuItems.Add(Btn<GuildMenuOptions>("Options", w.gameObject).gameObject);
			w.menuItems.Add(Btn<GuildMenuHallOfFame>("HallOfFame", w.gameObject).gameObject);
			w.menuItems.Add(Btn<GuildMenuAchievements>("Achievements", w.gameObject).gameObject);
			w.menuItems.Add(Btn<GuildMenuMercenaries>("Mercenaries", w.gameObject).gameObject);
			w.menuItems.Add(Btn<GuildMenuCredits>("Credits", w.gameObject).gameObject);
			w.menuItems.Add(Btn<GuildMenuQuit>("Quit", w.gameObject).gameObject);
			w.dlcNecropolis = Btn<GuildMenuGetDLCNecropolis>("DLCNecropolis", w.gameObject);
			w.fullGame = Btn<GuildMenuGetFullGame>("FullGame", w.gameObject);
		});
	}

	/// <summary>The options window prefab: sliders, settings container, delete-profile popup, apply and
	/// delete-profile buttons (children made before the prefab, scripts after, as Host.MakePrefab asks).</summary>
	static GameObject OptionsPrefab<T>() where T : UIWindowOptions {
		GameObject root = Go(typeof(T).Name);
		string[] children = { "Volume", "SoundFX", "Container", "DeleteProfile", "Apply", "Delete", "DeleteYes" };
		foreach (string name in children) Go(name, root);
		Host.MakePrefab(root);
		root.AddComponent<UIWidget>();
		T w = root.AddComponent<T>();
		w.volumeSlider = Find(root, "Volume").AddComponent<UISlider>();
		w.soundFXSlider = Find(root, "SoundFX").AddComponent<UISlider>();
		w.container = Find(root, "Container");
		w.windowDeleteProfile = Find(root, "DeleteProfile").AddComponent<UIWindowOptionsDeleteProfile>();
		// Each clickable child gets the same sprite, NGUI button and collider that Btn gives, but
		// without Btn's wiring step.
		foreach (string name in new[] { "Apply", "Delete", "DeleteYes" }) {
			Find(root, name).AddComponent<UISprite>();
			Find(root, name).AddComponent<UIButton>();
			Find(root, name).AddComponent<BoxCollider>();
		}
		Find(root, "Apply").AddComponent<BtnApply>();
		Find(root, "Delete").AddComponent<BtnDeleteProfile>();
		Find(root, "DeleteYes").AddComponent<BtnDeleteProfileYes>();
		// Wire runs after the explicit assignments, so it only fills the public fields still left
		// unset.
		Wire(w);
		return root;
	}

	/// <summary>
	/// Each row is wired first and then gets seven boss sprites and ten team banners. The tests
	/// read bosses 0 to 2 and banners 1 and 2.
	/// </summary>
	static UIHallOfFameGame HallOfFameRow(GameObject parent) {
		UIHallOfFameGame row = Wire(Go("Game", parent).AddComponent<UIHallOfFameGame>());
		for (int i = 0; i < 7; i++) row.bosses.Add(Go("Boss" + i, row.gameObject).AddComponent<UISprite>());
		for (int i = 0; i < 10; i++) row.teams.Add(Go("Banner" + i, row.gameObject).AddComponent<UISprite>());
		return row;
	}

	/// <summary>
	/// Unlike the windows, the achievement prefab is not passed through Wire. It only gets the
	/// three labelled children its UIAchievement fields point to.
	/// </summary>
	static GameObject AchievementPrefab() {
		GameObject root = Go("Achievement");
		Go("Title", root); Go("Description", root); Go("Icon", root);
		Host.MakePrefab(root);
		UIAchievement a = root.AddComponent<UIAchievement>();
		a.title = Find(root, "Title").AddComponent<UILabel>();
		a.description = Find(root, "Description").AddComponent<UILabel>();
		a.icon = Find(root, "Icon").AddComponent<UISprite>();
		return root;
	}

	/// <summary>The roster's unit sheet: its button, shield, skill line and stat labels.</summary>
	static UIUnitSheet UnitSheet(GameObject parent) {
		// The sheet object stays inactive until its fields are set and Wire has run, so its Awake
		// sees them. It is returned as UIUnitSheet, and the mercenaries test casts it back to
		// UINGUnitSheet.
		GameObject go = Go("UnitSheet", parent, false);
		UINGUnitSheet sheet = go.AddComponent<UINGUnitSheet>();
		sheet.button = Btn<ButtonBump>("Biography", go);
		sheet.mercenary = Btn<UIUnitSheetShield>("Shield", go);
		sheet.passiveSkill = Wire(Go("Passive", go).AddComponent<UITeamSkill>());
		// The item object is made inactive and stays that way, so the sheet can hold it without it
		// showing.
		sheet.stuff = Go("Stuff", go, false).AddComponent<UIItem>();
		Wire(sheet);
		go.SetActive(true);
		return sheet;
	}

	/// <summary>The "UIGame" level, as far as the guild states use it: UIGame (options container, purchase overlay,
	/// top and bottom bars), the pause menu and the two notification panels.</summary>
	void GameLevel() {
		GameObject root = Go("UIGame");
		UIGame g = root.AddComponent<UIGame>();
		g.containerOptions = Go("ContainerOptions", root);
		g.overlayDLCBuy = Go("OverlayDLCBuy", root);
		GameObject top = Go("TopBar", root);
		g.topBar = top.AddComponent<UITopBar>();
		// The exhaust gauge, king dialog and battle tutorial are created inactive, as they are not
		// shown at the menu.
		g.topBar.gaugeExhaust = Go("GaugeExhaust", top, false).AddComponent<UIGaugeExhaust>();
		g.topBar.dialogKing = Go("DialogKing", top, false).AddComponent<UIDialogKing>();
		g.topBar.battleTuto = Go("BattleTuto", top, false).AddComponent<UITutoBattle>();
		GameObject bottom = Go("BottomBar", root);
		g.bottomBar = Wire(bottom.AddComponent<UIBottomBar>());
		g.bottomBar.btnMap = Btn<BtnMap>("Map", bottom);
		g.bottomBar.btnTeam = Btn<BtnTeam>("Team", bottom);
		// The pause menu and the two notification panels are separate root objects, only wired and
		// not kept in any test field. Code that needs them must find them in the level.
		Wire(Go("UIMenuIngame").AddComponent<UIMenuIngame>());
		Wire(Go("UINotification").AddComponent<UINotification>());
		Wire(Go("UINotificationUnlock").AddComponent<UINotificationUnlock>());
		game = g;
	}

	/// <summary>The "UIBattle" level, as far as the guild states use it: the battle panel and the widgets hidden at
	/// Begin (their objects stay inactive, as no battle runs).</summary>
	static void BattleLevel() {
		// Unlike the other two builders, this one stores nothing in the test, so the battle UI is
		// reached only by code that looks it up.
		GameObject root = Go("BattleUI");
		BattleUI b = root.AddComponent<BattleUI>();
		b.battlePanel = Go("BattlePanel", root).AddComponent<UIWidget>();
		b.uiAction = Go("Action", root, false).AddComponent<UIAction>();
		b.uiAction.containerEnemies = Go("Enemies", b.uiAction.gameObject).AddComponent<UISprite>();
		b.uiUnitActive = Go("UnitActive", root, false).AddComponent<UIUnitInfo>();
		b.uiBattleUnit = Go("BattleUnit", root, false).AddComponent<UIBattleUnit>();
		b.uiBattleBanner = Go("Banner", root, false).AddComponent<UIBattleBanner>();
		b.uiBattleEnd = Go("End", root, false).AddComponent<UIBattleEnd>();
	}

	// ---- building blocks ----

	/// <summary>The parent's child object of that name, made before the parent became a prefab.</summary>
	static GameObject Find(GameObject parent, string name) {
		// transform.Find matches a child path by name. If the child is absent it returns null, and
		// reading gameObject then throws.
		return parent.transform.Find(name).gameObject;
	}

	/// <summary>Gives every unset public GameObject and NGUI widget field of the component its own child object, as
	/// the scene's inspector does.</summary>
	protected static T Wire<T>(T component) where T : Component {
		// Only public instance fields are considered. The "as Object" test uses Unity's object
		// truth check, so a field that is null or holds a destroyed object counts as unset, and a
		// live value is left alone. For example, a public UILabel field named label gets a new
		// child "label" carrying a UILabel, which is how GuildMenuLoad.label exists for the colour
		// check. Fields of other types, such as lists, numbers or abstract widget types, are not
		// touched.
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(component) as Object) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(component, Go(f.Name, component.gameObject));
			else if (!t.IsAbstract && (typeof(UIRect).IsAssignableFrom(t) || typeof(UIWidgetContainer).IsAssignableFrom(t)))
				f.SetValue(component, Go(f.Name, component.gameObject).AddComponent(t));
		}
		return component;
	}

	/// <summary>A button: sprite, NGUI button and collider on its object, its widgets wired before its Awake.</summary>
	protected static T Btn<T>(string name, GameObject parent) where T : Button {
		// The button object starts inactive so its Awake runs only at SetActive, after btn and its
		// widgets are in place.
		GameObject go = Go(name, parent, false);
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		T b = go.AddComponent<T>();
		// NGUI's UIButton is a UIWidgetContainer, so without this line Wire would give btn a
		// UIButton on a new child, not the one beside the collider on the button's own object.
		b.btn = go.GetComponent<UIButton>();
		Wire(b);
		go.SetActive(true);
		return b;
	}

	/// <summary>A window: its own object with the widget and panel its Start fades, the objects set by wire and then
	/// its widgets; it hides itself 0.1 s after its Start.</summary>
	protected static T Window<T>(GameObject parent, Action<T> wire = null) where T : MonoBehaviour {
		// The window starts inactive. The wire callback runs before Wire, so the fields it assigns
		// are kept and only the rest get generated children.
		GameObject go = Go(typeof(T).Name, parent, false);
		go.AddComponent<UIWidget>();
		go.AddComponent<UIPanel>();
		T w = go.AddComponent<T>();
		if (wire != null) wire(w);
		Wire(w);
		go.SetActive(true);
		return w;
	}

	/// <summary>
	/// Searches inactive children too and returns the first match in hierarchy order, or null if
	/// none exists.
	/// </summary>
	protected static T Item<T>(Component window) where T : Component {
		return window.GetComponentInChildren<T>(true);
	}

	/// <summary>A click as NGUI sends it.</summary>
	protected static void Click(Button button) {
		// OnClick is called directly, so colliders and raycasts play no part. Whether a click has
		// any effect is left to the button's own code and the current guild state, which several
		// tests rely on by clicking buttons in windows that are not open.
		button.OnClick();
	}
}

public class MenuTests : MenuTest
{
	// ---- job 2: new game ----

	[Fact]
	public void Job02_New_game_starts_floor_one_and_loads_the_world() {
		// Nullable, so "World was never loaded" stays distinct from any quest state it could
		// record.
		GameConfig.QuestState? worldStart = null;
		OpenMenu();
		// Registered after OpenMenu, so the builder records the quest state at the moment the new
		// game loads World.
		Host.Scenes["World"] = () => worldStart = Singleton<GameConfig>.Instance.questState;
		// An existing save file is placed in the player folder so the test can check that starting
		// a new game deletes it.
		string oldSave = Path.Combine(Singleton<GameSave>.Instance.getPathPlayer(), "Player.txt");
		File.WriteAllText(oldSave, "{}");

		Click(Item<GuildMenuNewGame>(menu.windowMenu));
		Assert.Equal(GuildState.State.NewGame, guild.currentState);
		Assert.True(menu.windowNewGame.gameObject.activeSelf);
		Assert.True(menu.windowNewGame.usePreOrderDLC);
		// Clicking Hard in the open window launches the run. The asserts that follow check the
		// player's difficulty and DLC hero flag, the deleted save, and a QuestFloorBegin quest
		// with steps on floor 1.
		Click(menu.windowNewGame.btnsDifficulty[1]);

		Player player = Player.GetInstance();
		Assert.Equal(GameConfig.Difficulty.Hard, player.currentDifficulty);
		Assert.True(player.isHeroDLCActivated);
		Assert.False(File.Exists(oldSave));
		Quest quest = WorldFloorStore.GetInstance().currentQuest;
		Assert.IsType<QuestFloorBegin>(quest);
		Assert.Equal(1, player.idCurrentFloor);
		Assert.Equal(1, WorldFloorStore.GetInstance().floorCurrent);
		Assert.NotEmpty(quest.steps);
		// The World level must load within two simulated seconds, with the NewQuest state.
		Assert.True(Host.RunUntil(() => worldStart != null, 2f));
		Assert.Equal(GameConfig.QuestState.NewQuest, worldStart);
		NoExceptions();
	}

	[Fact]
	public void New_game_shield_choice_and_difficulty_buttons_act_only_in_the_new_game_window() {
		OpenMenu();
		UIWindowNewGame window = menu.windowNewGame;

		// A difficulty click before the new-game window is opened must leave the guild in Begin.
		Click(window.btnsDifficulty[0]);
		Assert.Equal(GuildState.State.Begin, guild.currentState);

		Click(Item<GuildMenuNewGame>(menu.windowMenu));
		// Picking the plain shield turns the pre-order DLC off, so the launched player has no DLC
		// hero.
		Click(window.unitShield);
		Assert.False(window.usePreOrderDLC);
		Click(window.btnsDifficulty[0]);
		Assert.Equal(GuildState.State.LaunchGame, guild.currentState);
		Assert.Equal(GameConfig.Difficulty.Normal, Player.GetInstance().currentDifficulty);
		Assert.False(Player.GetInstance().isHeroDLCActivated);

		// Once the state is LaunchGame, a further difficulty click must not change the difficulty
		// already set.
		Click(window.btnsDifficulty[1]);
		Assert.Equal(GameConfig.Difficulty.Normal, Player.GetInstance().currentDifficulty);
		NoExceptions();
	}

	// ---- job 3: continue ----

	[Fact]
	public void Job03_Continue_loads_the_saved_game_into_the_world() {
		// An earlier run saves its game on floor 3, two objects of the floor, then the program quits.
		OpenMenu();
		// The floor is set on both the player and GameSave's static, as the save files are written
		// for that floor.
		Player.GetInstance().idCurrentFloor = 3;
		GameSave.idCurrentFloor = 3;
		foreach (string name in new[] { "HeroStore", "HeroStore2" }) {
			HeroStore saved = Go(name).AddComponent<HeroStore>();
			// The x coordinate is the name's length: 9 for "HeroStore" and 10 for "HeroStore2".
			// These are the values the load asserts expect back.
			saved.tileCoord = new Vector3(name.Length, 5, 0);
			Singleton<GameSave>.Instance.game.Add(saved.gameObject);
		}
		Singleton<GameSave>.Instance.saveGame();
		// Host.Reset ends the run, so the second OpenMenu below boots from the files on disk.
		Host.Reset();

		// The next start loads the player at boot; the world level reads the quest state and loads its objects.
		List<HeroStore> stores = new List<HeroStore>();
		GameConfig.QuestState? worldStart = null;
		OpenMenu();
		// The World builder creates fresh objects with the same names and registers them in the
		// save's object list, so the load has targets to fill.
		Host.Scenes["World"] = () => {
			worldStart = Singleton<GameConfig>.Instance.questState;
			foreach (string name in new[] { "HeroStore", "HeroStore2" }) {
				stores.Add(Go(name).AddComponent<HeroStore>());
				Singleton<GameSave>.Instance.game.Add(stores[stores.Count - 1].gameObject);
			}
		};
		// The player's floor is already 3 before any click, because the boot loads the player.
		Assert.Equal(3, Player.GetInstance().idCurrentFloor);
		Assert.True(menu.windowMenu.btnLoad.isEnabled);
		Click(menu.windowMenu.btnLoad);
		Assert.Equal(GuildState.State.LoadGame, guild.currentState);
		Assert.True(Host.RunUntil(() => stores.Count == 2, 2f));
		Assert.Equal(GameConfig.QuestState.LoadQuest, worldStart);

		// Continuing twice in one run loads every object of the floor both times.
		for (int i = 0; i < 2; i++) {
			// Coordinates are zeroed before each pass, so a pass succeeds only if that load writes
			// 9 and 10 again. The second pass shows a repeated load in one run still reaches every
			// object.
			stores.ForEach(s => s.tileCoord = Vector3.zero);
			bool loaded = false;
			Assert.True(Singleton<GameSave>.Instance.load(() => loaded = true));
			Assert.True(loaded);
			Assert.Equal(new Vector3(9, 5, 0), stores[0].tileCoord);
			Assert.Equal(new Vector3(10, 5, 0), stores[1].tileCoord);
		}
		NoExceptions();
	}

	[Fact]
	public void Continue_is_greyed_out_without_a_save_and_a_missing_floor_file_still_calls_back() {
		OpenMenu();
		GuildMenuLoad load = menu.windowMenu.btnLoad;
		Assert.False(load.isEnabled);
		// A disabled Continue label is expected in mid grey, 127/255 on each colour channel, fully
		// opaque.
		Assert.Equal(new Color(127f / 255f, 127f / 255f, 127f / 255f, 1), load.label.color);

		GameSave save = Singleton<GameSave>.Instance;
		// One object is registered with no floor file on disk. The load reports false but must
		// still invoke its callback.
		save.game.Add(Go("HeroStore").AddComponent<HeroStore>().gameObject);
		bool called = false;
		Assert.False(save.load(() => called = true));
		Assert.True(called);
		NoExceptions();
	}

	[Fact]
	public void A_corrupt_saved_game_is_deleted_at_boot_and_the_menu_still_opens() {
		// Saves are redirected into the test's data folder, under Saves/profile0/game/player,
		// where a bad Player.txt is planted before the boot reads it.
		GameSave.rootPath = dataFolder;
		string playerFolder = Path.Combine(dataFolder, "Saves", "profile0", "game", "player");
		Directory.CreateDirectory(playerFolder);
		File.WriteAllText(Path.Combine(playerFolder, "Player.txt"), "not a save");

		OpenMenu();
		Assert.False(File.Exists(Path.Combine(playerFolder, "Player.txt")));
		Assert.False(menu.windowMenu.btnLoad.isEnabled);
		// The serializer's warning names the JsonReaderException it caught; nothing was thrown.
		Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception"));
	}

	// ---- job 4: options ----

	[Fact]
	public void Job04_Options_volumes_are_saved_with_the_profile_and_applied_at_the_next_start() {
		OpenMenu();
		UIWindowOptions options = menu.windowOptions;
		// A touch build gets the touch variant of the options window.
		Assert.IsType<UIWindowOptionsTouch>(options);
		Click(Item<GuildMenuOptions>(menu.windowMenu));
		Assert.Equal(GuildState.State.Options, guild.currentState);
		Assert.True(options.gameObject.activeSelf);
		// Each slider's value is set and its change handler called. The asserts then read the FMOD
		// bus fader levels: music follows volume and the UI effects bus follows sound effects.
		options.volumeSlider.value = 0.3f;
		options.changeVolume(0.3f);
		options.soundFXSlider.value = 0.6f;
		options.changeSoundFX(0.6f);
		Assert.Equal(0.3f, Bus("bus:/MUSIC"));
		Assert.Equal(0.6f, Bus("bus:/SFX/UI"));
		// Apply saves the profile, and Host.Reset ends the run so the next boot has to read the
		// values back from it.
		Click(Item<BtnApply>(options));
		Host.Reset();

		// The next start loads the profile and Begin applies its volumes.
		OpenMenu();
		Assert.Equal(0.3f, GameConfig.getVolume());
		Assert.Equal(0.6f, GameConfig.getSoundFX());
		// At the next start the ambience bus takes the volume (0.3) and the main effects bus takes
		// the sound effects value (0.6).
		Assert.Equal(0.3f, Bus("bus:/AMB"));
		Assert.Equal(0.6f, Bus("bus:/SFX"));
		NoExceptions();
	}

	/// <summary>
	/// Reads the fader level of the FMOD bus stored under that path in the studio system's bus
	/// table.
	/// </summary>
	static float Bus(string path) {
		return FMOD_StudioSystem.instance.System.buses[path].faderLevel;
	}

	[Fact]
	public void Options_sliders_change_nothing_while_the_window_is_closed() {
		OpenMenu();
		// The options window was never opened from the menu, so the volume must stay at the value
		// 1 the test expects by default.
		menu.windowOptions.volumeSlider.value = 0.2f;
		menu.windowOptions.changeVolume(0.2f);
		Assert.Equal(1f, GameConfig.getVolume());
		NoExceptions();
	}

	[Fact]
	public void Delete_profile_wipes_the_save_the_mercenary_levels_and_the_bosses() {
		OpenMenu();
		string save = Path.Combine(Singleton<GameSave>.Instance.getPathPlayer(), "Player.txt");
		File.WriteAllText(save, "{}");
		// A raised mercenary level and a defeated-boss flag are set so the test can check that the
		// delete resets both.
		MetaGame.GetInstance().paladinStat.level = 5;
		ProfileSettings.GetInstance().hasDefeatLordWolf = true;
		UIWindowOptions options = menu.windowOptions;
		Click(Item<GuildMenuOptions>(menu.windowMenu));

		// Delete hides the settings container and shows the confirmation popup. Yes performs the
		// wipe, and half a second lets the popup close before the asserts.
		Click(Item<BtnDeleteProfile>(options));
		Assert.False(options.container.activeSelf);
		Assert.True(options.windowDeleteProfile.gameObject.activeSelf);
		Click(Item<BtnDeleteProfileYes>(options));
		Host.Run(0.5f);

		Assert.False(File.Exists(save));
		// The Paladin's level is expected back at 1.
		Assert.Equal(1, MetaGame.GetInstance().getMercenaryLevel(BattleConfig.UnitType.Paladin));
		Assert.False(ProfileSettings.GetInstance().hasDefeatLordWolf);
		Assert.False(options.windowDeleteProfile.gameObject.activeSelf);
		Assert.True(options.container.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Desktop_options_apply_resolution_fullscreen_and_vsync() {
		// A desktop build gets the PC options window. It starts at 1920x1080 in fullscreen with
		// vsync 1, which the test expects to be the last resolution in the list, so the next arrow
		// is hidden.
		GameConfig.buildType = GameConfig.BUILD_TYPE.STANDALONE;
		Screen.SetResolution(1920, 1080, true);
		QualitySettings.vSyncCount = 1;
		OpenMenu();
		UIWindowOptionsPC options = Assert.IsType<UIWindowOptionsPC>(menu.windowOptions);
		Click(Item<GuildMenuOptions>(menu.windowMenu));
		Assert.Equal("1920x1080", options.resolutionLbl.text);
		Assert.False(options.btnNextResolution.activeSelf);

		// One step back on each setting moves the resolution to 1280x720, which the test expects
		// to be the first entry (the previous arrow is then hidden), and turns fullscreen and
		// vsync off.
		options.prevResolution();
		options.prevFullscreen();
		options.prevVSync();
		Assert.Equal("1280x720", options.resolutionLbl.text);
		Assert.False(options.btnPrevResolution.activeSelf);
		// Stepping only changes the window's labels. The screen keeps 1920 until Apply.
		Assert.Equal(1920, Screen.width);
		Click(Item<BtnApply>(options));

		Assert.Equal(1280, Screen.width);
		Assert.False(Screen.fullScreen);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.False(GameConfig.getFullscreen());
		Assert.False(GameConfig.getVSync());
		// The applied width is also stored in PlayerPrefs under "resolutionX".
		Assert.Equal(1280, PlayerPrefs.GetInt("resolutionX"));
		NoExceptions();
	}

	// ---- job 5: hall of fame ----

	[Fact]
	public void Job05_Hall_of_fame_shows_the_games_newest_first_three_a_page() {
		OpenMenu();
		GuildMenuHallOfFame button = Item<GuildMenuHallOfFame>(menu.windowMenu);
		// With no game on record the Hall of Fame button is disabled.
		Assert.False(button.btn.isEnabled);
		WorldFloorStore.GetInstance().newWorld();
		// Four games on floors 1 to 4 end dead, cancelled, dead and won, so the newest game, floor
		// 4, is the win.
		GameStats.STATUS[] ends = { GameStats.STATUS.DEAD, GameStats.STATUS.CANCEL, GameStats.STATUS.DEAD, GameStats.STATUS.WIN };
		for (int i = 0; i < ends.Length; i++) {
			WorldFloorStore.GetInstance().floorCurrent = i + 1;
			MetaGame.GetInstance().saveHallOfFame(ends[i]);
		}
		// Hiding the main window and entering MainMenu again makes the menu recheck its buttons,
		// which now enable the Hall of Fame.
		menu.windowMenu.hide();
		guild.changeState(GuildState.State.MainMenu);
		Host.Run(0.5f);
		Assert.True(button.btn.isEnabled);

		Click(button);
		UIWindowHallOfFame window = menu.windowHallOfFame;
		Assert.True(window.gameObject.activeSelf);
		// Newest first, three a page: floors 4, 3 and 2 on the first page, with the floor 4 win
		// shown as "ui_victory".
		Assert.Equal(new[] { 4, 3, 2 }, new[] { window.game1.currentGame.currentFloor, window.game2.currentGame.currentFloor, window.game3.currentGame.currentFloor });
		Assert.Equal("ui_victory", window.game1.status.text);
		Assert.False(window.prev.isEnabled);
		Assert.True(window.next.isEnabled);

		// Four games at three a page leave only floor 1 on page two. Its death shows "hof_lose",
		// the second and third rows hide, and only the previous arrow works.
		window.nextPage();
		Assert.Equal(1, window.game1.currentGame.currentFloor);
		Assert.Equal("hof_lose", window.game1.status.text);
		Assert.False(window.game2.gameObject.activeSelf);
		Assert.True(window.prev.isEnabled);
		Assert.False(window.next.isEnabled);
		NoExceptions();
	}

	[Fact]
	public void A_hall_of_fame_record_keeps_the_run_and_its_row_shows_team_bosses_and_hero() {
		OpenMenu();
		WorldFloorStore.GetInstance().newWorld();
		WorldFloorStore.GetInstance().floorCurrent = 5;
		Player player = Player.GetInstance();
		player.currentDifficulty = GameConfig.Difficulty.Hard;
		player.isHeroDLCActivated = true;
		player.defeatShear = true;
		WorldTime.GetInstance().nbDays = 7;
		// 13 * 60 + 20 is 800, and the record stores 13 as its hour, which matches 800 split into
		// 60-unit hours.
		WorldTime.GetInstance().currentTime = 13 * 60 + 20;
		// The Hero and the Mage are hired in that order, and the record keeps that team order.
		Army.GetInstance().hire(BattleConfig.UnitType.Hero);
		Army.GetInstance().hire(BattleConfig.UnitType.Mage);
		MetaGame.GetInstance().saveHallOfFame(GameStats.STATUS.DEAD);

		GameStats run = Assert.Single(MetaGame.GetInstance().gameStats);
		Assert.Equal(GameConfig.Difficulty.Hard, run.difficulty);
		Assert.Equal(5, run.currentFloor);
		Assert.Equal(7, run.nbDay);
		Assert.Equal(13, run.nbHour);
		Assert.Equal(new[] { BattleConfig.UnitType.Hero, BattleConfig.UnitType.Mage }, run.team.ToArray());

		UIHallOfFameGame row = menu.windowHallOfFame.game1;
		// The row is refreshed directly from the record. With only defeatShear set, the test
		// expects only the second boss sprite lit, and with two team members, banner 1 shown and
		// banner 2 hidden.
		row.refresh(run);
		Assert.Equal("shield-hero-medium", row.shieldHero.spriteName);
		Assert.Equal("menu_difficulty_normal", row.difficulty.text);
		Assert.Equal(new[] { false, true, false }, new[] { row.bosses[0].gameObject.activeSelf, row.bosses[1].gameObject.activeSelf, row.bosses[2].gameObject.activeSelf });
		Assert.True(row.teams[1].gameObject.activeSelf);
		Assert.False(row.teams[2].gameObject.activeSelf);
		NoExceptions();
	}

	// ---- job 6: achievements ----

	[Fact]
	public void Job06_Achievements_window_shows_the_unlocked_ones() {
		OpenMenu();
		// unlock reports true here, as the boot has already chosen an engine.
		Assert.True(Singleton<AchievementLibrary>.Instance.unlock(AchievementLibrary.ACH_THE_TEAM));

		Click(Item<GuildMenuAchievements>(menu.windowMenu));
		Assert.Equal(GuildState.State.Achievements, guild.currentState);
		UIWindowAchievements window = menu.windowAchievements;
		Assert.True(window.gameObject.activeSelf);
		// One frame lets the window fill its page before it is read.
		Host.Frame();
		UIAchievement[] shown = window.page.GetComponentsInChildren<UIAchievement>();
		// Twenty-one entries: the unlocked one first, with its own icon, then locked ones using
		// the "ach_the_lock" icon. On page one only the next arrow works.
		Assert.Equal(21, shown.Length);
		Assert.Equal("ach_the_team", shown[0].icon.spriteName);
		Assert.Equal("achievement_name_1", shown[0].title.text);
		Assert.Equal("ach_the_lock", shown[1].icon.spriteName);
		Assert.True(window.next.isEnabled);
		Assert.False(window.prev.isEnabled);
		NoExceptions();
	}

	[Fact]
	public void Achievements_are_recorded_once_and_only_once_an_engine_is_chosen() {
		// Only a lone achievements button on a bare object is built, with no menu levels, so the
		// boot runs without a main menu.
		GuildMenuAchievements button = Btn<GuildMenuAchievements>("Achievements", Go("Menu"));
		FirstScene.Load();
		AchievementLibrary library = Singleton<AchievementLibrary>.Instance;
		// Right after the boot, before any frame, there is no engine, so unlock returns false and
		// nothing is recorded.
		Assert.False(library.unlock(AchievementLibrary.ACH_THE_WOLF));
		Assert.Empty(ProfileSettings.GetInstance().achievements);

		// After one frame the engine exists and the button is disabled, as nothing has been
		// unlocked yet.
		Host.Frame();
		Assert.False(button.isEnabled);
		Assert.IsType<AchievementEngine>(library.engine);
		Assert.True(library.unlock(AchievementLibrary.ACH_THE_WOLF));
		// A second unlock of the same achievement still returns true, but the profile records it
		// only once.
		Assert.True(library.unlock(AchievementLibrary.ACH_THE_WOLF));
		Assert.Equal(new[] { AchievementLibrary.ACH_THE_WOLF }, ProfileSettings.GetInstance().achievements.ToArray());
	}

	// ---- job 7: mercenaries ----

	[Fact]
	public void Job07_Mercenaries_roster_shows_each_mercenary_or_how_to_unlock_it() {
		OpenMenu();
		Click(Item<GuildMenuMercenaries>(menu.windowMenu));
		Assert.Equal(GuildState.State.Mercenaries, guild.currentState);
		UIWindowMercenaries window = menu.windowMercenaries;
		UINGUnitSheet sheet = (UINGUnitSheet)window.unitSheet;
		Assert.True(window.gameObject.activeSelf);

		UIUnitShield paladin = window.mercenaries[2];
		Assert.Equal(BattleConfig.UnitType.Paladin, paladin.unitType);
		Click(paladin);
		Assert.True(sheet.paper.activeSelf);
		// The HP label must equal lifeMax of a level-1 Paladin built the same way.
		Assert.Equal(CreateUnit.create(null, BattleConfig.UnitType.Paladin, 1, 0).lifeMax.ToString(), sheet.HP.text);
		// The next type is still locked, so the sheet shows the lock panel and an unlock text
		// ending in its progress, "(0/30)".
		sheet.nextType();
		Assert.True(sheet.lockContainer.activeSelf);
		Assert.EndsWith("(0/30)", sheet.txtUnlock.text);

		UIUnitShield druid = window.mercenaries[10];
		Click(druid);
		Assert.True(sheet.lockContainer.activeSelf);
		Assert.Equal("?", sheet.txtUnitNameLock.text);
		// The roster's last shield is still locked with a "?" name. After unlocking the DarkDruid,
		// clicking it again shows the sheet.
		MetaGame.GetInstance().unlockUnit(BattleConfig.UnitType.DarkDruid, 0);
		Click(druid);
		Assert.True(sheet.paper.activeSelf);

		sheet.clickBiography();
		Assert.True(menu.windowBiography.gameObject.activeSelf);
		Assert.Equal(UnitUtils.getUnitName(BattleConfig.UnitType.DarkDruid), menu.windowBiography.bioname.text);
		Assert.Equal(UnitUtils.getUnitBiography(BattleConfig.UnitType.DarkDruid), menu.windowBiography.biography.text);
		NoExceptions();
	}

	// ---- job 8: credits ----

	[Fact]
	public void Job08_Credits_scroll_to_the_end_and_return_to_the_main_menu() {
		OpenMenu();
		UIWindowCredits credits = menu.windowCredits;
		Click(Item<GuildMenuCredits>(menu.windowMenu));
		Assert.Equal(GuildState.State.Credits, guild.currentState);
		Assert.True(credits.gameObject.activeSelf);
		// The credits window opens with its scrolling container hidden and the main window closed.
		// The container appears within half a simulated second.
		Assert.False(credits.container.activeSelf);
		Assert.False(menu.windowMenu.gameObject.activeSelf);

		Host.Run(0.5f);
		Assert.True(credits.container.activeSelf);
		// The scroll reaches its end and returns to MainMenu within 125 simulated seconds. Half a
		// second later the credits window has hidden and the main window is back.
		Assert.True(Host.RunUntil(() => guild.currentState == GuildState.State.MainMenu, 125f));
		Host.Run(0.5f);
		Assert.False(credits.gameObject.activeSelf);
		Assert.True(menu.windowMenu.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Closing_the_credits_early_stops_the_scroll() {
		OpenMenu();
		BtnCancelCredits close = Item<BtnCancelCredits>(menu.windowCredits);
		// Closing credits that were never opened leaves the guild in Begin.
		Click(close);
		Assert.Equal(GuildState.State.Begin, guild.currentState);

		Click(Item<GuildMenuCredits>(menu.windowMenu));
		Host.Run(1f);
		// Closing after one second of scrolling returns to MainMenu.
		Click(close);
		Assert.Equal(GuildState.State.MainMenu, guild.currentState);
		Host.Run(1f);
		// The position is sampled once the close has settled and must not change over two more
		// seconds, which shows the scroll has stopped.
		float y = menu.windowCredits.container.transform.localPosition.y;
		Host.Run(2f);
		Assert.Equal(y, menu.windowCredits.container.transform.localPosition.y);
		Assert.False(menu.windowCredits.gameObject.activeSelf);
		NoExceptions();
	}

	// ---- job 9: quit ----

	[Fact]
	public void Job09_Quit_asks_first_on_desktop_then_quits() {
		// A desktop build shows Quit and asks for confirmation before quitting.
		GameConfig.buildType = GameConfig.BUILD_TYPE.STANDALONE;
		OpenMenu();
		GuildMenuQuit quit = Item<GuildMenuQuit>(menu.windowMenu);
		Assert.True(quit.gameObject.activeSelf);

		Click(quit);
		Assert.Equal(GuildState.State.Quit, guild.currentState);
		Assert.True(menu.windowQuit.gameObject.activeSelf);
		// No returns to MainMenu, the window hides within half a second, and no quit is requested.
		// The second attempt below answers Yes and quits.
		Click(Item<BtnQuitNo>(menu.windowQuit));
		Assert.Equal(GuildState.State.MainMenu, guild.currentState);
		Host.Run(0.5f);
		Assert.False(menu.windowQuit.gameObject.activeSelf);
		Assert.False(Host.QuitRequested);

		Click(quit);
		Click(Item<BtnQuitYes>(menu.windowQuit));
		Assert.True(Host.QuitRequested);
		NoExceptions();
	}

	[Fact]
	public void Quit_is_hidden_on_ios_and_immediate_on_android() {
		// On iOS the Quit item is hidden, and clicking No in the never-opened quit window leaves
		// the state unchanged.
		Application.platform = RuntimePlatform.IPhonePlayer;
		OpenMenu();
		Assert.False(Item<GuildMenuQuit>(menu.windowMenu).gameObject.activeSelf);
		Click(Item<BtnQuitNo>(menu.windowQuit));
		Assert.Equal(GuildState.State.Begin, guild.currentState);
		Host.Reset();

		// On Android a click quits at once, without a confirmation window, and the state stays
		// Begin.
		Application.platform = RuntimePlatform.Android;
		OpenMenu();
		GuildMenuQuit quit = Item<GuildMenuQuit>(menu.windowMenu);
		Assert.True(quit.gameObject.activeSelf);
		Click(quit);
		Assert.True(Host.QuitRequested);
		Assert.Equal(GuildState.State.Begin, guild.currentState);
		NoExceptions();
	}
}
