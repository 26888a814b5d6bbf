/*
 * Builds, in WorldUi, the world-map UI that the inventory-related windows need, then tests the
 * bag, item use, equipment, runes and leveling against it. WorldUi's constructor runs the first
 * scene's setup only when nothing carries the Player tag, runs one frame if no store engine is
 * picked yet, and starts a new world. It then fills AssetUIStore with the prefabs the windows
 * instantiate and builds UIGame under an inactive root. The bag gets a new map only after the root
 * is active, and one frame follows. Tests read the bag through the static Bag_ and Put helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameTest;
using static WorldUi;

/// <summary>
/// What the scenes hold for the inventory, team, merchant, blacksmith, hire and rest windows: the
/// first scene's Player and Persistant objects (with a new world and bag), the WorldMapUI flag
/// holder, and UIGame with those windows, its bars and the unlock notice, built from plain
/// GameObjects with the NGUI components the "UIGame" scene gives them. Each object is
/// wired while inactive and then activated, as a scene loads, so the windows' own Awake builds
/// their slots; one frame then runs every Start, which hides the windows as in the game.
/// (WorldMapState, which opens windows on a state change, needs the World scene's camera, map and
/// hero, so the tests open a window where that state change lands: the window's open(); a test
/// that goes through it builds them with WorldState.)
/// </summary>
internal class WorldUi
{
	/// <summary>
	/// The built UIGame; every window a test opens is reached through its fields.
	/// </summary>
	public UIGame game;
	/// <summary>
	/// Taken after the first scene exists, so Hire works on the army that scene made.
	/// </summary>
	public Army army;

	public WorldUi() {
		// The first scene's objects, unless FirstScene.Load already made them.
		if (GameObject.FindGameObjectWithTag("Player") == null) FirstScene.LoadSave();
		army = Army.GetInstance();
		// The store engine, picked in PlatformLibrary.Start, decides the floors' vortex.
		if (Singleton<PlatformLibrary>.Instance.engine == null) Host.Frame();
		WorldFloorStore.GetInstance().newWorld();
		Tagged("WorldMapUI").AddComponent<WorldMapUI>();
		// The item library's object is switched on so its own callbacks run before any window asks
		// it for items.
		ItemLibrary.Instance.gameObject.SetActive(true);

		AssetUIStore assets = Singleton<AssetUIStore>.Instance;
		// Prefabs the windows instantiate from the shared AssetUIStore. The description prefab
		// carries name and description labels. The three effect prefabs are bare objects, which is
		// enough to be instantiated.
		assets.prefabItemDescription = Prefab("ItemDescription", go => {
			UIItemDescription d = go.AddComponent<UIItemDescription>();
			d.txtName = Child<UILabel>(go, "name");
			d.txtDescription = Child<UILabel>(go, "description");
		});
		assets.prefabUIFXItemUse = Prefab("FXItemUse", go => { });
		assets.prefabUIFXLevelUpStuff = Prefab("FXLevelUpStuff", go => { });
		assets.prefabUIFXRuneEquiped = Prefab("FXRuneEquiped", go => { });

		GameObject root = new GameObject("UIGame");
		// Kept inactive until every window below is wired, so no window's Awake runs on half-set
		// fields.
		root.SetActive(false);
		game = root.AddComponent<UIGame>();
		game.overlayDLCBuy = Go("overlayDLCBuy", root);
		// The bottom bar's gold label is read by the bag test after spending, where it must show
		// "0".
		game.bottomBar = Build<UIBottomBar>(root, "bottomBar", b => b.gold = Child<UILabel>(b.gameObject, "gold"));
		game.levelUpWindow = Window<UILevelUp>(root, "levelUp", w => {
			// Two offers, because the level-up test spends two points and clicks offers 0 and 1.
			for (int i = 0; i < 2; i++) w.offers.Add(Btn<UILevelUpBtnStat>(w.gameObject, "offer" + i, b => b.label = Child<UILabel>(b.gameObject, "label")));
		});
		GameObject events = Go("event", root);
		// Deactivated before UIEvent is added, for the same reason Build deactivates: UIEvent's
		// Awake waits until its effect fields are set.
		events.SetActive(false);
		game.eventWindow = events.AddComponent<UIEvent>();
		game.eventWindow.evtEffect = Child<UIEventEffect>(events, "effects");
		game.eventWindow.evtEffect.gameObject.AddComponent<UIWidget>();
		game.eventWindow.evtEffect.container = Go("container", game.eventWindow.evtEffect.gameObject);
		game.eventWindow.evtEffect.txtEffects = Child<UILabel>(game.eventWindow.evtEffect.gameObject, "text");
		game.teamWindow = Window<UITeam>(root, "team", t => {
			t.level = Child<UILabel>(t.gameObject, "level");
			t.life = Child<UILabel>(t.gameObject, "life");
			t.txtXP = Child<UILabel>(t.gameObject, "xp");
			t.gaugeXP = Child<UISprite>(t.gameObject, "gaugeXP");
			t.levelPoints = Child<UILabel>(t.gameObject, "levelPoints");
			// Three skill entries and five unit shields. Tests find a shield by its unitType and
			// look for a learnt skill among uiSkills.
			for (int i = 0; i < 3; i++) t.uiSkills.Add(Skill(t.gameObject, "skill" + i));
			for (int i = 0; i < 5; i++) t.shields.Add(Shield(t.gameObject, "shield" + i));
			t.btnLevelUp = Btn<UITeamBtnLevelUp>(t.gameObject, "btnLevelUp");
		});
		game.inventoryWindow = Window<UIInventory>(root, "inventory", w => {
			// The inventory window instantiates its slots from this prefab. BagSlot later reads
			// them from slotsItems.
			w.prefabItem = SlotPrefab<UIInventoryItem>();
			w.containerItems = Go("items", w.gameObject);
			w.description = Description(w.gameObject);
		});
		// The buy panel is built inside the transactions object's wiring, so it is complete before
		// transactions itself is activated.
		game.transactions = Build<UITransactions>(root, "transactions", t => t.buy = Build<UITransaction>(t.gameObject, "buy", b => {
			b.background = Child<UISprite>(b.gameObject, "background");
			b.gold = Child<UILabel>(b.gameObject, "gold");
			b.shop = Slot<UITransactionShop>(b.gameObject, "shop");
			b.btnShop = Btn<UITransactionBtnShop>(b.gameObject, "btnShop");
		}));
		game.merchantWindow = Window<UIMerchant>(root, "merchant", w => {
			w.window = UIWindowManager.WORLDUI_WINDOWS.MERCHANT;
			w.prefabItem = SlotPrefab<UIMerchantItem>();
			w.containerItems = Go("items", w.gameObject);
			w.btnOk = Btn<UIMerchantBtnOk>(w.gameObject, "btnOk", b => b.label = Child<UILabel>(b.gameObject, "label"));
			w.description = Description(w.gameObject);
		});
		// The blacksmith, hire and rest windows take their wiring from the static methods further
		// down.
		game.blacksmithWindow = Window<UIBlacksmith>(root, "blacksmith", Blacksmith);
		game.hireWindow = Window<UIHire>(root, "hire", Hire);
		game.restWindow = Window<UIRest>(root, "rest", Rest);
		game.topBar = Build<UITopBar>(root, "topBar", t => {
			t.btnSaveAndQuit = Btn<BtnSaveAndQuit>(t.gameObject, "btnSaveAndQuit");
			t.gaugeExhaust = Build<UIGaugeExhaust>(t.gameObject, "gaugeExhaust", g => {
				g.gaugeExhaust = Child<UISprite>(g.gameObject, "gauge");
				g.description = Child<UILabel>(g.gameObject, "description");
				g.modifier = Child<UILabel>(g.gameObject, "modifier");
			});
		});
		// Windows no test opens: present, as UIGame.reset turns each of them off.
		GameObject others = Go("others", root);
		// Stays inactive even after the root is switched on, so these components never wake; they
		// exist so the fields UIGame.reset touches are set.
		others.SetActive(false);
		game.introWindow = others.AddComponent<UIIntro>();
		game.endWindow = others.AddComponent<UIEnd>();
		game.gameoverWindow = others.AddComponent<UIGameover>();
		game.mapWindow = others.AddComponent<UIMap>();
		game.ncpQuestWindow = others.AddComponent<UINCPQuest>();
		game.ncpQuestEndWindow = others.AddComponent<UINCPQuestEnd>();
		// Every window's Awake runs here, with all its fields already wired.
		root.SetActive(true);

		// Built with no parent, outside UIGame, as a separate object of its own.
		Build<UINotificationUnlock>(null, "UINotificationUnlock", n => {
			n.background = Child<UISprite>(n.gameObject, "background");
			n.label = Child<UILabel>(n.background.gameObject, "label");
			n.shield = Child<UISprite>(n.background.gameObject, "shield");
			n.item = Child<UISprite>(n.background.gameObject, "item");
		});

		// The bag gets its new map after UIGame exists. The frame comes last, so every Start sees
		// both the built windows and the new bag.
		Bag.GetInstance().newMap();
		Host.Frame();
	}

	/// <summary>What a window's open and close reach through WorldMapState.changeState: the World
	/// scene's camera, map manager and quest overlay, the battle UI, the notice panel, and the rest
	/// of the UIGame scene's bars, event window and click catcher.</summary>
	public void WorldState() {
		// Unlike the constructor's pieces, the parts below are mostly added with Child onto
		// already active objects. Each of those components wakes as soon as it is added.
		Build<BattleUI>(null, "BattleUI", b => b.battlePanel = Child<UIWidget>(b.gameObject, "panel"));
		WorldScene.Camera();
		WorldMapUI.GetInstance().gameObject.AddComponent<WorldMapQuest>();
		Build<UINotification>(null, "UINotification", n => {
			n.background = Child<UISprite>(n.gameObject, "background");
			n.label = Child<UILabel>(n.gameObject, "label");
		});
		// The auto-close catcher and the extra bottom and top bar parts are attached to the live
		// UIGame objects, not rebuilt.
		game.autoClose = Child<UIAutoClose>(game.gameObject, "autoClose");
		game.bottomBar.btnMap = Btn<BtnMap>(game.bottomBar.gameObject, "btnMap", b => b.iconQuest = Go("quest", b.gameObject));
		game.bottomBar.btnTeam = Btn<BtnTeam>(game.bottomBar.gameObject, "btnTeam");
		game.bottomBar.day = Child<UILabel>(game.bottomBar.gameObject, "day");
		game.bottomBar.needle = Go("needle", game.bottomBar.gameObject);
		game.topBar.dialogKing = Child<UIDialogKing>(game.topBar.gameObject, "king");
		game.topBar.battleTuto = Child<UITutoBattle>(game.topBar.gameObject, "battleTuto");
		game.eventWindow.evtLoot = Child<UIEventLoot>(game.eventWindow.gameObject, "loot");
	}

	/// <summary>
	/// Hires through the army, then gives back the Unit the army holds for that type. Tests keep it
	/// to change life and read stats.
	/// </summary>
	public Unit Hire(BattleConfig.UnitType type) {
		army.hire(type, 0, 1, true);
		return army.getUnit(type);
	}

	/// <summary>
	/// Slot views line up with bag indices: tests compare Bag_.items[i] with BagSlot(i).
	/// </summary>
	public UIInventoryItem BagSlot(int index) {
		return game.inventoryWindow.slotsItems[index];
	}

	/// <summary>The player's bag.</summary>
	public static Inventory Bag_ { get { return Bag.GetInventory(); } }

	/// <summary>Puts the items into the bag; gives back the slot they went to.</summary>
	public static int Put(ItemLibrary.ITEM id, int quantity) {
		// Gives back add's result: a stack it already holds, as when a second bread lands on the
		// first, or a newly filled slot.
		return Bag.GetInventory().add(ItemLibrary.get(id, quantity));
	}

	static void Blacksmith(UIBlacksmith b) {
		GameObject go = b.gameObject;
		b.window = UIWindowManager.WORLDUI_WINDOWS.BLACKSMITH;
		b.prefabListUnit = Prefab("banner", p => {
			p.AddComponent<UIButton>();
			p.AddComponent<UIBlacksmithList>().selected = Child<UISprite>(p, "selected");
		});
		b.containerListUnits = Go("banners", go);
		b.tabs = Child<UISprite>(go, "tabs");
		b.typeA = Child<UILabel>(go, "typeA");
		b.typeB = Child<UILabel>(go, "typeB");
		b.typeC = Child<UILabel>(go, "typeC");
		b.title = Child<UILabel>(go, "title");
		b.level = Child<UILabel>(go, "level");
		b.description = Child<UILabel>(go, "description");
		b.life = Child<UILabel>(go, "life");
		b.runeTitle = Child<UILabel>(go, "runeTitle");
		b.containerMask = Go("mask", go);
		b.containerMaskUpgrade = Go("maskUpgrade", go);
		b.containerUpgrade = Go("upgrade", go);
		b.containerFXStuff = Go("fx", go);
		GameObject templates = Go("templates", go);
		// The three gear buttons sit under a shared "templates" child, each with an icon sprite.
		b.weaponHero = Btn<UIBlacksmithStuff>(templates, "weaponHero", s => s.icon = Child<UISprite>(s.gameObject, "icon"));
		b.armorLeather = Btn<UIBlacksmithStuff>(templates, "armorLeather", s => s.icon = Child<UISprite>(s.gameObject, "icon"));
		b.ring = Btn<UIBlacksmithStuff>(templates, "ring", s => s.icon = Child<UISprite>(s.gameObject, "icon"));
		b.runes = new List<UIInventoryRune>();
		// Three rune sockets, named rune1 to rune3. With a level-1 weapon, only the first socket's
		// unlocked slot is active in the hierarchy.
		for (int i = 1; i <= 3; i++) {
			b.runes.Add(Build<UIInventoryRune>(go, "rune" + i, r => {
				r.locked = Go("locked", r.gameObject);
				r.runeSample = Child<UISprite>(r.gameObject, "sample");
				r.unlocked = Slot<UIInventoryRuneUnlocked>(r.gameObject, "unlocked");
			}));
		}
		// The upgrade button carries its own craft slot.
		b.button = Btn<UIBlacksmithUpgrade>(go, "btnUpgrade", u => u.craft = Slot<UIBlacksmithCraft>(u.gameObject, "craft"));
	}

	static void Rest(UIRest r) {
		GameObject go = r.gameObject;
		r.prefabUnit = Prefab("restUnit", p => {
			UIRestUnit u = p.AddComponent<UIRestUnit>();
			u.portrait = Child<UISprite>(p, "portrait");
			u.hpHeal = Child<UILabel>(p, "hpHeal");
		});
		r.containerUnits = Go("units", go);
		r.firecamp = Go("firecamp", go);
		r.bulleContainer = Child<UISprite>(go, "bulle");
		r.bulleArrow = Child<UISprite>(r.bulleContainer.gameObject, "arrow");
		r.bulleMessage = Child<UILabel>(r.bulleContainer.gameObject, "message");
		// The message label also gets a TypewriterEffect.
		r.bulleMessage.gameObject.AddComponent<TypewriterEffect>();
		r.restLight = Child<UISprite>(go, "light");
		r.btnClose = Btn<UIRestBtnOption>(go, "btnClose", b => {
			b.label = Child<UILabel>(b.gameObject, "label");
			b.fillAction = Child<UISprite>(b.gameObject, "fill");
		});
	}

	static void Hire(UIHire h) {
		GameObject go = h.gameObject;
		h.window = UIWindowManager.WORLDUI_WINDOWS.HIRE;
		h.prefabListUnit = Prefab("portrait", p => {
			p.AddComponent<BoxCollider>();
			p.AddComponent<UIButton>();
			p.AddComponent<UIHireList>().selected = Child<UISprite>(p, "selected");
			// Each portrait prefab also carries key navigation, set to the hire screen's UI.
			p.AddComponent<NGUIKeyNavigation>().activeUI = ControllersManager.UserInterface.InGameHire;
		});
		h.containerListUnits = Go("portraits", go);
		h.btnCost = Go("cost", go);
		h.btnPrev = Btn<Button>(go, "prev");
		h.btnNext = Btn<Button>(go, "next");
		// The sheet is declared first and assigned from Build's result before the hire buttons are
		// built. Build runs their wire lambdas at once, so they read the finished sheet, not null.
		UIHireUnitSheet sheet = null;
		h.unitSheet = sheet = Build<UIHireUnitSheet>(go, "sheet", s => {
			GameObject sg = s.gameObject;
			s.tabs = Child<UISprite>(sg, "tabs");
			s.typeA = Child<UILabel>(sg, "typeA");
			s.typeB = Child<UILabel>(sg, "typeB");
			s.typeC = Child<UILabel>(sg, "typeC");
			s.paper = Go("paper", sg);
			s.lockContainer = Go("lock", sg);
			s.mercenary = Btn<UIUnitSheetShield>(sg, "shield", m => {
				m.portrait = Child<UISprite>(m.gameObject, "portrait");
				m.nameLbl = Child<UILabel>(m.gameObject, "name");
			});
			s.HP = Child<UILabel>(sg, "HP");
			s.STR = Child<UILabel>(sg, "STR");
			s.CRI = Child<UILabel>(sg, "CRI");
			s.DOD = Child<UILabel>(sg, "DOD");
			s.ACC = Child<UILabel>(sg, "ACC");
			s.MOVE = Child<UILabel>(sg, "MOVE");
			s.RANGE = Child<UILabel>(sg, "RANGE");
			s.passiveSkill = Skill(sg, "passive");
			s.stuff = Slot<UIItem>(sg, "stuff");
			s.btnLabel = Child<UILabel>(sg, "btnLabel");
		});
		h.btnHire = Btn<UIUnitSheetBtnHire>(go, "btnHire", b => b.sheet = sheet);
		h.btnHireHero = Btn<UIUnitSheetBtnHire>(go, "btnHireHero", b => b.sheet = sheet);
		// Links the sheet back to its hire button. This can only happen once the button exists.
		sheet.button = h.btnHire;
	}

	// ---- building blocks ----

	public static T Child<T>(GameObject parent, string name) where T : Component {
		return Go(name, parent).AddComponent<T>();
	}

	/// <summary>A new object holding T, wired while still inactive, then activated.</summary>
	public static T Build<T>(GameObject parent, string name, Action<T> wire) where T : Component {
		GameObject go = Go(name, parent);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		wire(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>A window: a UIWidget on its root and a first child, which UIWindow shows and hides.</summary>
	public static T Window<T>(GameObject parent, string name, Action<T> wire) where T : UIWindow {
		// The widget and the content child are added before wire, so content is the first child
		// even when wire adds more children.
		return Build<T>(parent, name, w => {
			w.gameObject.AddComponent<UIWidget>();
			Go("content", w.gameObject);
			wire(w);
		});
	}

	/// <summary>A button as the scene has it: collider, sprite, UIButton and the game's script.</summary>
	public static T Btn<T>(GameObject parent, string name, Action<T> wire = null) where T : Button {
		return Build<T>(parent, name, b => {
			b.gameObject.AddComponent<BoxCollider>();
			b.gameObject.AddComponent<UISprite>();
			b.gameObject.AddComponent<UIButton>();
			if (wire != null) wire(b);
		});
	}

	static GameObject Prefab(string name, Action<GameObject> scripts) {
		// The scripts go onto the object that MakePrefab gives back, which is also what is
		// returned.
		GameObject go = Host.MakePrefab(new GameObject(name));
		scripts(go);
		return go;
	}

	static UIUnitShield Shield(GameObject parent, string name) {
		// Shields carry key navigation and are found by unitType when clicked in the team and
		// description panels.
		return Btn<UIUnitShield>(parent, name, s => {
			s.portrait = Child<UISprite>(s.gameObject, "portrait");
			s.nameLbl = Child<UILabel>(s.gameObject, "name");
			s.gameObject.AddComponent<NGUIKeyNavigation>();
		});
	}

	static UITeamSkill Skill(GameObject parent, string name) {
		return Build<UITeamSkill>(parent, name, s => s.txtName = Child<UILabel>(s.gameObject, "name"));
	}

	/// <summary>An item slot with its icon, quantity, cost, durability and frame.</summary>
	static void WireSlot(UIItem slot) {
		GameObject go = slot.gameObject;
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>();
		slot.icon = Child<UISprite>(go, "icon");
		slot.qty = Child<UILabel>(go, "qty");
		slot.cost = Child<UILabel>(go, "cost");
		slot.durability = Child<UILabel>(go, "durability");
		slot.durabilityBG = Child<UISprite>(go, "durabilityBG");
		slot.cadre = Child<UISprite>(go, "cadre");
	}

	public static T Slot<T>(GameObject parent, string name) where T : UIItem {
		// Same pattern as Build, with WireSlot as the fixed wiring.
		GameObject go = Go(name, parent);
		go.SetActive(false);
		T slot = go.AddComponent<T>();
		WireSlot(slot);
		go.SetActive(true);
		return slot;
	}

	static GameObject SlotPrefab<T>() where T : UIItem {
		// Each slot prefab is named after its slot type.
		return Prefab(typeof(T).Name, go => WireSlot(go.AddComponent<T>()));
	}

	static UIItemDescriptionFull Description(GameObject parent) {
		return Build<UIItemDescriptionFull>(parent, "description", d => {
			GameObject go = d.gameObject;
			d.txtName = Child<UILabel>(go, "name");
			d.txtDescription = Child<UILabel>(go, "description");
			d.btnUseLabel = Child<UILabel>(go, "useLabel");
			// The use-button label also gets UILabelTranslate.
			d.btnUseLabel.gameObject.AddComponent<UILabelTranslate>();
			d.icon = Child<UISprite>(go, "icon");
			d.btnUse = Btn<Button>(go, "use");
			d.btnUseController = Child<UISprite>(go, "useController");
			d.unitsContainer = Go("units", go);
			// Only the GameObject of the "datas" widget is kept.
			d.datas = Child<UIWidget>(go, "datas").gameObject;
			// Five unit shields fill the units container, which opens when an item needs a target
			// unit.
			for (int i = 0; i < 5; i++) d.shields.Add(Shield(d.unitsContainer, "shield" + i));
		});
	}
}

/// <summary>Jobs 17 (inventory and item use), 18 (equipment and runes) and 25 (level up and
/// skills), the inventory, team and key navigation classes, and the rules these rest on.</summary>
public class InventoryTests : GameTest
{
	public InventoryTests() {
		// Mouse and keyboard without touch: windows tween in, buttons open no touch popups.
		GameConfig.simulateControl = GameConfig.Simulate.Console;
		// Gold is finite, so spending is counted against what the bag holds.
		GameConfig.INFINITE_GOLD = false;
	}

	// ---- job 17: inventory and item use ----

	[Fact]
	public void Job17_Inventory_and_item_use_the_heal_potion_picked_for_the_archer_heals_him() {
		WorldUi ui = new WorldUi();
		// Set before hiring, so the fight against the game's in-game state applies to the hired
		// units.
		GameConfig.inGame = true;
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Unit archer = ui.Hire(BattleConfig.UnitType.Archer);
		// One life point leaves the archer room to be healed, so the potion can be used on him.
		archer.lifeCurrent = 1;
		// Two potions, so one is left after the heal and the slot is not emptied.
		int index = Put(ItemLibrary.ITEM.POTION_HEAL, 2);
		UITeam team = ui.game.teamWindow;
		team.open();
		Host.Run(0.5f);
		// Clicking the archer's shield links the team window to him. The inventory description
		// then shows the potion slot.
		team.shields.Find(s => s.unitType == BattleConfig.UnitType.Archer).OnClick();
		Assert.Same(archer, team.linkedUnit);

		UIItemDescriptionFull description = ui.game.inventoryWindow.description;
		Assert.Same(ui.BagSlot(index), description.uiItem);
		// A potion needs a target, so use opens the units container, and a shield click then
		// applies it.
		description.use();
		Host.Run(0.5f);
		Assert.True(description.unitsContainer.activeSelf);
		description.shields.Find(s => s.unitType == BattleConfig.UnitType.Archer).OnClick();
		// The heal amount is not fixed here, only that it raised life above 1. The team label must
		// show the new life over the in-game maximum.
		Assert.True(archer.lifeCurrent > 1);
		Assert.Equal(archer.lifeCurrent + "/" + archer.getInGameLifeMax(), team.life.text);
		Assert.Equal(1, Bag_.items[index].quantity);
		Assert.Equal("x1", ui.BagSlot(index).qty.text);
		Assert.False(description.unitsContainer.activeSelf);

		// The hero is at full life: the potion is refused and stays in the bag.
		description.use();
		Host.Run(0.5f);
		description.shields.Find(s => s.unitType == BattleConfig.UnitType.Hero).OnClick();
		Assert.Equal(hero.getInGameLifeMax(), hero.lifeCurrent);
		Assert.Equal(1, Bag_.items[index].quantity);
		NoExceptions();
	}

	[Fact]
	public void Use_button_is_off_and_nothing_is_used_when_nobody_needs_the_heal_and_the_last_one_empties_the_slot() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		int index = Put(ItemLibrary.ITEM.FOOD_CHEESE_1, 1);
		ui.game.inventoryWindow.open();
		UIItemDescriptionFull description = ui.game.inventoryWindow.description;

		// Cheese is checked without a target unit, and nobody has lost life, so the button is off
		// and use leaves the cheese in place.
		Assert.False(description.btnUse.isEnabled);
		description.use();
		Assert.Equal(1, Bag_.items[index].quantity);

		// One lost point enables the button. Eating the only cheese empties the slot, hides its
		// icon and closes the description.
		hero.lifeCurrent -= 1;
		ui.game.inventoryWindow.showDescription(ui.BagSlot(index));
		Assert.True(description.btnUse.isEnabled);
		description.use();
		Assert.Equal(hero.getInGameLifeMax(), hero.lifeCurrent);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[index].id);
		Assert.False(ui.BagSlot(index).icon.gameObject.activeSelf);
		Assert.False(description.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Item_moved_between_bag_slots_shows_in_the_right_slots_after_refresh() {
		WorldUi ui = new WorldUi();
		int bread = Put(ItemLibrary.ITEM.FOOD_BREAD, 2);
		int apple = Put(ItemLibrary.ITEM.FOOD_APPLE, 1);
		ui.game.inventoryWindow.open();

		// Dropping the bread on an empty slot moves it there.
		ui.BagSlot(5).SendMessage("OnDrop", ui.BagSlot(bread).gameObject);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[bread].id);
		Assert.Equal(ItemLibrary.ITEM.FOOD_BREAD, Bag_.items[5].id);
		ui.game.inventoryWindow.refresh();
		Assert.Equal(ItemLibrary.ITEM.FOOD_BREAD, ui.BagSlot(5).item.id);
		Assert.Equal("x2", ui.BagSlot(5).qty.text);
		Assert.True(ui.BagSlot(5).icon.gameObject.activeSelf);
		Assert.False(ui.BagSlot(bread).icon.gameObject.activeSelf);

		// Dropping it on the apple swaps the two.
		ui.BagSlot(apple).SendMessage("OnDrop", ui.BagSlot(5).gameObject);
		ui.game.inventoryWindow.refresh();
		Assert.Equal(ItemLibrary.ITEM.FOOD_BREAD, ui.BagSlot(apple).item.id);
		Assert.Equal(ItemLibrary.ITEM.FOOD_APPLE, ui.BagSlot(5).item.id);
		// The description follows the drop target, which now holds the bread.
		Assert.Same(ui.BagSlot(apple), ui.game.inventoryWindow.description.uiItem);
		NoExceptions();
	}

	[Fact]
	public void Bag_stacks_alike_items_keeps_runes_apart_and_tells_when_it_is_full() {
		new WorldUi();
		int first = Put(ItemLibrary.ITEM.FOOD_BREAD, 2);
		// Alike items stack: the second Put lands on the first slot, 2 + 3 = 5.
		Assert.Equal(first, Put(ItemLibrary.ITEM.FOOD_BREAD, 3));
		Assert.Equal(5, Bag_.getQuantityInStock(ItemLibrary.ITEM.FOOD_BREAD));

		Put(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 2);
		// Runes do not stack: two runes take two slots of quantity 1 each.
		Assert.Equal(2, Bag_.gets(ItemLibrary.ITEM.RUNE_WEAPON_LVL1).Count);
		Assert.All(Bag_.gets(ItemLibrary.ITEM.RUNE_WEAPON_LVL1), r => Assert.Equal(1, r.quantity));

		// Gold goes to the purse, not to a slot.
		Put(ItemLibrary.ITEM.GOLD, 7);
		// A new bag starts with 5 gold (the next test spends exactly that), so 5 + 7 = 12, and no
		// slot holds gold.
		Assert.Equal(12, Bag_.gold.quantity);
		Assert.Null(Bag_.gets(ItemLibrary.ITEM.GOLD).Find(i => i.quantity > 0));

		// A full bag still takes more of a stack it holds.
		while (Bag_.getFreeItemSlot() != -1) Put(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		Assert.Equal(first, Put(ItemLibrary.ITEM.FOOD_BREAD, 1));
		Assert.Equal(6, Bag_.items[first].quantity);

		// A full stock (a merchant's four slots) refuses a new item without growing.
		Merchant stock = new EventMerchant().generate();
		// A fresh merchant stock fills slots 0 to 3 in order. A fifth item gives -1 and adds no
		// entry.
		for (int i = 0; i < 4; i++) Assert.Equal(i, stock.add(ItemLibrary.get(ItemLibrary.ITEM.RUNE_RING_LVL1, 1)));
		Assert.Equal(-1, stock.add(ItemLibrary.get(ItemLibrary.ITEM.FOOD_APPLE, 1)));
		Assert.Equal(4, stock.items.Count);
		Assert.Equal(0, stock.getQuantityInStock(ItemLibrary.ITEM.FOOD_APPLE));
	}

	[Fact]
	public void Bag_consumes_all_or_nothing_draws_across_stacks_and_spends_only_gold_it_has() {
		new WorldUi();
		int bread = Put(ItemLibrary.ITEM.FOOD_BREAD, 2);
		// Asking 3 of a stack of 2 changes nothing; taking exactly 2 empties the slot.
		Assert.False(Bag_.consume(Bag_.items[bread], 3));
		Assert.Equal(2, Bag_.items[bread].quantity);
		Assert.True(Bag_.consume(Bag_.items[bread], 2));
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[bread].id);

		Put(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 3);
		// Three runes lie in three slots. Using 2 draws across them and leaves 1; a second use of
		// 2 is refused.
		Assert.True(Bag_.use(ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 2)));
		Assert.Equal(1, Bag_.getQuantityInStock(ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
		Assert.False(Bag_.use(ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 2)));

		// With 5 gold, spending 6 is refused and 5 is accepted. The bottom bar label follows the
		// purse.
		Assert.False(Bag_.spend(6));
		Assert.Equal(5, Bag_.gold.quantity);
		Assert.True(Bag_.spend(5));
		Assert.Equal(0, Bag_.gold.quantity);
		Assert.Equal("0", UIGame.Instance.bottomBar.gold.text);

		// An event taking more gold than the bag holds takes what there is.
		Bag_.gainGold(3);
		// loseGold takes at most what there is: 3 held, 8 asked, 3 taken.
		Assert.Equal(3, Bag_.loseGold(8));
		Assert.Equal(0, Bag_.gold.quantity);
	}

	[Fact]
	public void Item_use_rules_decide_who_may_take_which_item() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Unit archer = ui.Hire(BattleConfig.UnitType.Archer);
		Item potion = ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL);
		Item bread = ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD);
		Item mushroom = ItemLibrary.get(ItemLibrary.ITEM.FOOD_MUSHROOM_1);
		Item rez = ItemLibrary.get(ItemLibrary.ITEM.SCROLL_REZ);
		Item dismiss = ItemLibrary.get(ItemLibrary.ITEM.SCROLL_DISMISS);
		Item cheese = ItemLibrary.get(ItemLibrary.ITEM.FOOD_CHEESE_1);

		// Full life: no heal potion, no bread; a mushroom may still be eaten.
		Assert.False(ItemLibrary.canUse(potion, BattleConfig.UnitType.Hero));
		Assert.False(ItemLibrary.canUse(bread, BattleConfig.UnitType.Hero));
		Assert.True(ItemLibrary.canUse(mushroom, BattleConfig.UnitType.Hero));
		// Cheese is checked with no unit, as a group heal.
		Assert.False(ItemLibrary.canUse(cheese));
		// Nobody to revive, the hero is never dismissed, a unit not in the army takes nothing.
		Assert.False(ItemLibrary.canUse(rez, BattleConfig.UnitType.Hero));
		Assert.False(ItemLibrary.canUse(dismiss, BattleConfig.UnitType.Hero));
		Assert.True(ItemLibrary.canUse(dismiss, BattleConfig.UnitType.Archer));
		// The mage was never hired, so nothing applies to it.
		Assert.False(ItemLibrary.canUse(potion, BattleConfig.UnitType.Mage));

		hero.lifeCurrent -= 1;
		Assert.True(ItemLibrary.canUse(potion, BattleConfig.UnitType.Hero));
		Assert.True(ItemLibrary.canUse(bread, BattleConfig.UnitType.Hero));
		Assert.True(ItemLibrary.canUse(cheese));

		// The dead take only the resurrection scroll, and do not count for a group heal.
		hero.lifeCurrent = hero.getInGameLifeMax();
		archer.lifeCurrent = 0;
		Assert.True(ItemLibrary.canUse(rez, BattleConfig.UnitType.Archer));
		Assert.False(ItemLibrary.canUse(potion, BattleConfig.UnitType.Archer));
		Assert.False(ItemLibrary.canUse(mushroom, BattleConfig.UnitType.Archer));
		Assert.False(ItemLibrary.canUse(cheese));

		// No teleport scroll on the last floor, no dev scroll on the first.
		Item teleport = ItemLibrary.get(ItemLibrary.ITEM.SCROLL_TP);
		Item dev = ItemLibrary.get(ItemLibrary.ITEM.SCROLL_DEV);
		Assert.True(ItemLibrary.canUse(teleport));
		Assert.False(ItemLibrary.canUse(dev));
		// Floor 8 reverses the first floor's answers: teleport is refused and the dev scroll is
		// allowed.
		WorldFloorStore.GetInstance().floorCurrent = 8;
		Assert.False(ItemLibrary.canUse(teleport));
		Assert.True(ItemLibrary.canUse(dev));
	}

	[Fact]
	public void Item_use_on_a_unit_heals_within_its_maximum_and_revives_at_half_life() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Unit archer = ui.Hire(BattleConfig.UnitType.Archer);
		int potion = Put(ItemLibrary.ITEM.POTION_HEAL, 1);
		int rez = Put(ItemLibrary.ITEM.SCROLL_REZ, 1);
		int max = hero.getInGameLifeMax();
		hero.lifeCurrent = max - 1;

		ItemLibrary.use(Bag_.items[potion], BattleConfig.UnitType.Hero);
		// One missing point and a potion end exactly at the maximum, never above it.
		Assert.Equal(max, hero.lifeCurrent);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[potion].id);

		archer.lifeCurrent = 0;
		ItemLibrary.use(Bag_.items[rez], BattleConfig.UnitType.Archer);
		// Revival sets life to half the in-game maximum, using the test's own integer division.
		Assert.Equal(archer.getInGameLifeMax() / 2, archer.lifeCurrent);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[rez].id);
		NoExceptions();
	}

	[Fact]
	public void Unit_heal_gives_back_what_it_restored_up_to_the_maximum_and_never_heals_the_dead() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		int max = hero.getInGameLifeMax();
		hero.lifeCurrent = max - 2;
		// heal returns what it restored: max − 2 healed by 5 restores 2. At the maximum it
		// restores 0, and a dead unit gets 0.
		Assert.Equal(2, hero.heal(5));
		Assert.Equal(max, hero.lifeCurrent);
		Assert.Equal(0, hero.heal(5));

		hero.lifeCurrent = 0;
		Assert.Equal(0, hero.heal(5));
		Assert.Equal(0, hero.lifeCurrent);

		// The heart fragment raises every maximum while it is in the bag.
		hero.lifeCurrent = max;
		Put(ItemLibrary.ITEM.UNIQUE_HEARTFRAG, 1);
		Assert.Equal(max + WorldConfig.heartFragLife, hero.getInGameLifeMax());
		// Life sat at the old maximum, so heal(99) restores exactly the fragment's added life.
		Assert.Equal(WorldConfig.heartFragLife, hero.heal(99));
	}

	// ---- job 18: equipment and runes ----

	static Item Rune(ItemLibrary.ITEM id, ItemLibrary.ITEM_EFFECT effect, float value) {
		// Effects are cleared and at most one is set, so each test knows the rune's exact values;
		// NONE leaves it with none.
		Item rune = ItemLibrary.get(id, 1);
		rune.clearEffects();
		if (effect != ItemLibrary.ITEM_EFFECT.NONE) rune.addEffect(effect, value);
		return rune;
	}

	[Fact]
	public void Job18_Equipment_and_runes_a_rune_dropped_on_the_weapon_arms_the_hero_and_goes_back_to_the_bag() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		// A level-1 weapon opens only its first rune socket, as the active checks below expect.
		hero.itemWeapon.level = 1;
		int index = Bag_.add(Rune(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 2));

		ui.game.blacksmithWindow.open();
		UIInventoryRuneUnlocked slot = ui.game.blacksmithWindow.runes[0].unlocked;
		Assert.True(slot.gameObject.activeInHierarchy);
		Assert.False(ui.game.blacksmithWindow.runes[1].unlocked.gameObject.activeInHierarchy);

		// Dropping the bag slot onto the socket equips the rune, adds its +2 strength and empties
		// the bag slot.
		slot.SendMessage("OnDrop", ui.BagSlot(index).gameObject);
		Assert.Equal(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, hero.itemWeapon.rune1.id);
		Assert.Equal(2, hero.getStrengthModifier());
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[index].id);
		Assert.Equal(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, slot.item.id);

		// Dropping the socket onto bag slot 7 unequips the rune into that slot, with its effect
		// value kept.
		ui.BagSlot(7).SendMessage("OnDrop", slot.gameObject);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, hero.itemWeapon.rune1.id);
		Assert.Equal(0, hero.getStrengthModifier());
		Assert.Equal(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, Bag_.items[7].id);
		Assert.Equal(2f, Bag_.items[7].getEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH));
		NoExceptions();
	}

	[Fact]
	public void Runes_fit_only_their_gear_and_add_up_their_effects_on_it() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Stuff weapon = hero.itemWeapon;

		// An armor rune is refused by the weapon, and its first socket stays null.
		Assert.False(weapon.equip(hero, Rune(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 3), 1));
		Assert.Null(weapon.rune1);
		Assert.False(hero.itemArmor.canEquip(ItemLibrary.get(ItemLibrary.ITEM.RUNE_RING_LVL1)));
		Assert.True(hero.itemRing.canEquip(ItemLibrary.get(ItemLibrary.ITEM.RUNE_RING_LVL1)));

		Item first = Rune(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 2);
		Item second = Rune(ItemLibrary.ITEM.RUNE_WEAPON_LVL2, ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 3);
		Assert.True(weapon.equip(hero, first, 1));
		Assert.True(weapon.equip(hero, second, 2));
		// Both weapon runes count, 2 + 3 = 5, while the first rune still holds only its own 2.
		Assert.Equal(5, hero.getStrengthModifier());
		Assert.Equal(2f, first.getEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH));

		// unequip gives back the removed rune, and its 3 is taken off.
		Assert.Same(second, weapon.unequip(hero, 2));
		Assert.Equal(2, hero.getStrengthModifier());
	}

	[Fact]
	public void Life_rune_raises_the_maximum_and_heals_only_the_first_time_it_is_worn() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Stuff armor = hero.itemArmor;
		int max = hero.lifeMax;
		Item rune = Rune(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, ItemLibrary.ITEM_EFFECT.INC_HP, 5);

		// The first fitting raises both maximum and current life by 5. Unequipping takes both
		// back.
		armor.equip(hero, rune, 1);
		Assert.Equal(max + 5, hero.lifeMax);
		Assert.Equal(max + 5, hero.lifeCurrent);

		armor.unequip(hero, 1);
		Assert.Equal(max, hero.lifeMax);
		Assert.Equal(max, hero.lifeCurrent);

		hero.lifeCurrent = max - 4;
		// Worn again in another socket, the rune raises only the maximum; life stays at max − 4.
		armor.equip(hero, rune, 2);
		Assert.Equal(max + 5, hero.lifeMax);
		Assert.Equal(max - 4, hero.lifeCurrent);
	}

	[Fact]
	public void Three_exodia_runes_give_the_set_bonus_and_losing_one_takes_it_away() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Stuff weapon = hero.itemWeapon;
		weapon.equip(hero, ItemLibrary.get(ItemLibrary.ITEM.RUNE_EXODIA, 1), 1);
		weapon.equip(hero, ItemLibrary.get(ItemLibrary.ITEM.RUNE_EXODIA, 1), 2);
		// Two exodia runes give nothing. The third adds +6 strength, 40 critical, 20 dodge and 1
		// armor, and removing it takes all of that away.
		Assert.Equal(0, hero.getStrengthModifier());

		weapon.equip(hero, ItemLibrary.get(ItemLibrary.ITEM.RUNE_EXODIA, 1), 3);
		Assert.Equal(6, hero.getStrengthModifier());
		Assert.Equal(40, hero.getCriticalModifier());
		Assert.Equal(20, hero.getDodgeModifier());
		Assert.Equal(1, hero.armorMax);

		weapon.unequip(hero, 3);
		Assert.Equal(0, hero.getStrengthModifier());
		Assert.Equal(0, hero.armorMax);
	}

	// ---- job 25: level up and skills ----

	[Fact]
	public void Job25_Level_up_and_skills_the_XP_scroll_raises_the_hero_two_levels_and_the_level_up_window_spends_both_points() {
		WorldUi ui = new WorldUi();
		// The level-up window is reached through the team window's button, so this test builds the
		// World-scene parts as well.
		ui.WorldState();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		int index = Put(ItemLibrary.ITEM.SCROLL_XP, 1);
		UITeam team = ui.game.teamWindow;
		team.open();
		Assert.Same(hero, team.linkedUnit);

		ItemLibrary.use(Bag_.items[index], BattleConfig.UnitType.Hero);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[index].id);
		// Right after use the level is still 1; the XP arrives during the frames run next.
		Assert.Equal(1, hero.level);

		Host.Run(0.6f);
		// 200 XP passes the thresholds of level 2 (40) and level 3 (40 + 140).
		Assert.Equal(200, hero.XP);
		Assert.Equal(3, hero.level);
		Assert.Equal(2, hero.levelPoints);
		Assert.Equal("2", team.levelPoints.text);
		// 20 is 200 minus the 180 already needed for level 3.
		Assert.Equal("20 / 330", team.txtXP.text);
		Assert.True(WorldMapUI.GetInstance().hasLevelUp);
		Assert.Equal(3, MetaGame.GetInstance().getMercenaryLevel(BattleConfig.UnitType.Hero));

		// The team window's button raises the level up window with the offers of the first unspent
		// level; each pick raises its stat and spends a point, the last one closes the window.
		Assert.True(team.btnLevelUp.gameObject.activeSelf);
		team.btnLevelUp.OnClick();
		Host.Run(0.3f);
		UILevelUp levelUp = ui.game.levelUpWindow;
		Assert.True(levelUp.gameObject.activeSelf);
		// Maps an offered stat type to the hero field it raises; any other type is read as
		// critical.
		Func<UnitLevelStat.TYPE, float> stat = t => t == UnitLevelStat.TYPE.LIFE ? hero.lifeMax
			: t == UnitLevelStat.TYPE.STRENGTH ? hero.strength : t == UnitLevelStat.TYPE.DODGE ? hero.dodge : hero.critical;
		for (int level = 0; level < 2; level++) {
			UILevelUpBtnStat offer = levelUp.offers[level];
			// Each offer's stats are checked against the hero's setup. Clicking the first choice
			// raises that stat by its value and spends a point.
			Assert.Same(hero.setup.XPs[level].statsChoose[level], offer.stats);
			UnitLevelStatChoose chosen = offer.stats[0];
			float before = stat(chosen.stat);
			offer.OnClick();
			Assert.Equal(before + chosen.statValue, stat(chosen.stat));
		}
		// Once two picks have spent both points, the team button hides and the window is closed
		// after its tween.
		Assert.Equal(0, hero.levelPoints);
		Assert.Equal("0", team.levelPoints.text);
		Assert.False(team.btnLevelUp.gameObject.activeSelf);
		Host.Run(0.3f);
		Assert.False(levelUp.gameObject.activeSelf);

		hero.learnSkill(SkillLibrary.SKILL.HERO_SPRINT);
		// A learnt skill shows only after refresh, in an active skill entry.
		team.refresh();
		Assert.Contains(team.uiSkills, s => s.gameObject.activeSelf && s.skill != null && s.skill.skillID == SkillLibrary.SKILL.HERO_SPRINT);
		NoExceptions();
	}

	[Fact]
	public void Experience_crosses_several_levels_stops_at_the_last_and_is_refused_to_the_dead() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		// 39 XP stay below the 40 needed for level 2; one more crosses it, and addXP then returns
		// true.
		Assert.False(hero.addXP(39));
		Assert.Equal(1, hero.level);
		Assert.True(hero.addXP(1));
		Assert.Equal(2, hero.level);
		// From level 2 the next step needs 140: 140 passes and 139 does not.
		Assert.True(hero.mayLevelUp(140));
		Assert.False(hero.mayLevelUp(139));

		Assert.True(hero.addXP(100000));
		// A huge gain stops at level 10 with 9 points, one per level gained. After that, no more
		// XP is taken.
		Assert.Equal(10, hero.level);
		Assert.Equal(9, hero.levelPoints);
		Assert.False(hero.canXP());
		Assert.False(hero.addXP(10));

		Unit archer = ui.Hire(BattleConfig.UnitType.Archer);
		archer.lifeCurrent = 0;
		// A dead unit takes no XP at all, and stays at level 1.
		Assert.False(archer.addXP(1000));
		Assert.Equal(0, archer.XP);
		Assert.Equal(1, archer.level);
	}

	[Fact]
	public void Levels_given_at_once_keep_the_points_already_spent_and_stop_at_the_last_level() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		// Two levels from 1 give level 3 and 2 points. XP is set to the setup's entry at index 1.
		hero.levelUp(2);
		Assert.Equal(3, hero.level);
		Assert.Equal(2, hero.levelPoints);
		Assert.Equal(hero.setup.XPs[1].xp, hero.XP);

		hero.usePt();
		// One point spent leaves 1; two more levels reach 5 with 1 + 2 = 3 points.
		hero.levelUp(2);
		Assert.Equal(5, hero.level);
		Assert.Equal(3, hero.levelPoints);

		// Any count past the table stops at XPs.Count. At the cap, levelUp() with no count changes
		// nothing.
		hero.levelUp(50);
		Assert.Equal(hero.setup.XPs.Count, hero.level);
		hero.levelUp();
		Assert.Equal(hero.setup.XPs.Count, hero.level);
	}

	[Fact]
	public void Stat_points_raise_life_with_its_maximum_and_stay_within_their_bounds() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		int max = hero.lifeMax;
		// Life points raise the maximum and current life together, by 2 here.
		hero.upStat(UnitLevelStat.TYPE.LIFE, 2);
		Assert.Equal(max + 2, hero.lifeMax);
		Assert.Equal(max + 2, hero.lifeCurrent);

		// Dodge is capped at 100 and strength floored at 0, whatever the step.
		hero.upStat(UnitLevelStat.TYPE.DODGE, 150);
		Assert.Equal(100f, hero.dodge);
		hero.upStat(UnitLevelStat.TYPE.STRENGTH, -100);
		Assert.Equal(0, hero.strength);

		hero.itemArmor.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 2);
		int armor = hero.armorMax;
		// An armor point adds 1 on top of the armor the equipment already gives.
		hero.upStat(UnitLevelStat.TYPE.ARMOR, 1);
		Assert.Equal(armor + 1, hero.armorMax);
	}
}
