using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static WorldUi;

/// <summary>Jobs 19 (merchant), 20 (blacksmith), 21 (hire at the tavern), 22 (rest), 27 (in-game
/// menu) and 40 (keyboard and gamepad navigation), and the rules these rest on. The windows come
/// from WorldUi (InventoryTests.cs).</summary>
public class TownTests : GameTest
{
	public TownTests() {
		// Mouse and keyboard without touch: windows tween in, buttons open no touch popups.
		GameConfig.simulateControl = GameConfig.Simulate.Console;
		GameConfig.INFINITE_GOLD = false;
		GameConfig.UNLOCK_MERCENARIES = false;
		UIBottomBar.blockClick = false;
	}

	public override void Dispose() {
		ControllersManager.hasController = false;
		UICamera.selectedObject = null;
		base.Dispose();
	}

	// ---- job 19: merchant ----

	/// <summary>What EventActionTrade.execute does before the MerchantOpen state opens the window.</summary>
	static Merchant OpenShop(WorldUi ui, params Item[] stock) {
		EventMerchant shop = new EventMerchant();
		foreach (Item item in stock) shop.addItem(item);
		Merchant merchant = shop.generate();
		ui.game.transactions.linkMerchant(merchant);
		ui.game.merchantWindow.open();
		return merchant;
	}

	[Fact]
	public void Job19_Merchant_buy_and_sell_moves_the_item_and_the_gold_both_ways() {
		WorldUi ui = new WorldUi();
		Merchant merchant = OpenShop(ui, ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD, 2));
		UITransactions counter = ui.game.transactions;

		// The first item of the stock is on the counter at its buying price (3).
		Assert.Equal(ItemLibrary.ITEM.FOOD_BREAD, counter.buy.shop.item.id);
		Assert.Equal(UITransactions.STATE.BUY, counter.state);
		Assert.Equal("3", counter.buy.shop.cost.text);
		counter.buy.btnShop.OnClicked();
		Assert.Equal(2, Bag_.gold.quantity);
		Assert.Equal(1, Bag_.getQuantityInStock(ItemLibrary.ITEM.FOOD_BREAD));
		Assert.Equal(1, merchant.getQuantityInStock(ItemLibrary.ITEM.FOOD_BREAD));
		Assert.Equal(10003, merchant.gold.quantity);
		Assert.Equal("2", ui.game.bottomBar.gold.text);
		// The bread bought has effects of its own: changing them leaves the merchant's stock as it is.
		Bag_.get(ItemLibrary.ITEM.FOOD_BREAD).addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 1);
		Assert.False(counter.buy.shop.item.hasEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR));

		// Two gold do not pay for the second bread: the button is off and a click buys nothing.
		Assert.False(counter.buy.btnShop.isEnabled);
		counter.buy.btnShop.OnClicked();
		Assert.Equal(2, Bag_.gold.quantity);
		Assert.Equal(1, Bag_.getQuantityInStock(ItemLibrary.ITEM.FOOD_BREAD));

		// Selling: the bread dropped on the counter is bought back at half its price, rounded up.
		int bread = Bag_.getIndex(ItemLibrary.ITEM.FOOD_BREAD);
		counter.buy.shop.SendMessage("OnDrop", ui.BagSlot(bread).gameObject);
		Assert.Equal(UITransactions.STATE.SELL, counter.state);
		Assert.Equal("2", counter.buy.shop.cost.text);
		counter.buy.btnShop.OnClicked();
		Assert.Equal(4, Bag_.gold.quantity);
		Assert.Equal(0, Bag_.getQuantityInStock(ItemLibrary.ITEM.FOOD_BREAD));
		Assert.Equal(10001, merchant.gold.quantity);
		Assert.Null(counter.buy.shop.item);
		NoExceptions();
	}

	[Fact]
	public void Selling_price_is_half_the_cost_more_with_the_book_of_seller_and_the_thief_pays_for_the_hen() {
		WorldUi ui = new WorldUi();
		ui.game.transactions.linkMerchant(new EventMerchant().generate());
		Assert.Equal(8, ItemLibrary.getBuyCost(ItemLibrary.ITEM.RECYCLE_SILK));
		Assert.Equal(4, ItemLibrary.getSellCost(ItemLibrary.ITEM.RECYCLE_SILK));
		Assert.Equal(2, ItemLibrary.getSellCost(ItemLibrary.ITEM.FOOD_BREAD));

		Put(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1);
		Assert.Equal(6, ItemLibrary.getSellCost(ItemLibrary.ITEM.RECYCLE_SILK));

		Merchant thief = new EventMerchant().generate();
		thief.type = EventMerchant.MERCAHNT_TYPE.THIEF_MERCHANT;
		ui.game.transactions.linkMerchant(thief);
		Assert.Equal(WorldConfig.henSellCostThief, ItemLibrary.getSellCost(ItemLibrary.ITEM.UNIQUE_HEN));
		Assert.Equal(6, ItemLibrary.getSellCost(ItemLibrary.ITEM.RECYCLE_SILK));
	}

	[Fact]
	public void Counter_refuses_a_buy_the_full_bag_cannot_hold_and_a_sale_the_merchant_cannot_pay() {
		WorldUi ui = new WorldUi();
		Bag_.gainGold(100);
		int bread = Put(ItemLibrary.ITEM.FOOD_BREAD, 1);
		while (Bag_.getFreeItemSlot() != -1) Put(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		Merchant merchant = OpenShop(ui, ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1), ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD, 1));
		UITransactions counter = ui.game.transactions;

		Assert.Equal(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, counter.buy.shop.item.id);
		Assert.False(counter.buy.btnShop.isEnabled);

		// Bread stacks onto the bread in the bag, so it can still be bought.
		counter.buy.shop.SendMessage("OnDrop", ui.game.merchantWindow.slotsItems[1].gameObject);
		Assert.Equal(ItemLibrary.ITEM.FOOD_BREAD, counter.buy.shop.item.id);
		Assert.True(counter.buy.btnShop.isEnabled);
		counter.buy.btnShop.OnClicked();
		Assert.Equal(2, Bag_.items[bread].quantity);

		merchant.gold.quantity = 1;
		counter.buy.shop.SendMessage("OnDrop", ui.BagSlot(bread).gameObject);
		Assert.Equal(UITransactions.STATE.SELL, counter.state);
		Assert.False(counter.buy.btnShop.isEnabled);
		counter.buy.btnShop.OnClicked();
		Assert.Equal(2, Bag_.items[bread].quantity);
		Assert.Equal(1, merchant.gold.quantity);
		NoExceptions();
	}

	// ---- job 20: blacksmith ----

	[Fact]
	public void Job20_Blacksmith_upgrade_spends_the_iron_raises_the_weapon_and_opens_a_rune_slot() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		int iron = Put(ItemLibrary.ITEM.CRAFT_IRON, 1);
		UIBlacksmith forge = ui.game.blacksmithWindow;
		forge.open();

		Assert.Same(hero, forge.linkedUnit);
		Assert.True(forge.button.isEnabled);
		Assert.Equal(ItemLibrary.ITEM.CRAFT_IRON, forge.button.craft.item.id);
		Assert.Equal("1/1", forge.button.craft.qty.text);
		Assert.False(forge.runes[0].unlocked.gameObject.activeSelf);

		forge.button.OnClicked();
		Assert.Equal(1, hero.itemWeapon.level);
		Assert.Equal(ItemLibrary.ITEM.EMPTY, Bag_.items[iron].id);

		Host.Run(0.6f);
		Assert.True(forge.runes[0].unlocked.gameObject.activeSelf);
		Assert.False(forge.runes[1].unlocked.gameObject.activeSelf);
		// Level 2 asks for silver, which the bag lacks.
		Assert.Equal(ItemLibrary.ITEM.CRAFT_SILVER, forge.button.craft.item.id);
		Assert.Equal("0/1", forge.button.craft.qty.text);
		Assert.False(forge.button.isEnabled);
		NoExceptions();
	}

	[Fact]
	public void Forge_takes_cloth_for_armour_does_nothing_without_material_and_stops_at_level_three() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Put(ItemLibrary.ITEM.CRAFT_IRON, 1);
		UIBlacksmith forge = ui.game.blacksmithWindow;
		forge.open();
		forge.refresh(UIBlacksmith.TYPE.ARMOR);

		Assert.Equal(ItemLibrary.ITEM.CRAFT_CLOTH, forge.button.craft.item.id);
		Assert.False(forge.button.isEnabled);
		forge.button.OnClicked();
		Assert.Equal(0, hero.itemArmor.level);
		Assert.Equal(1, Bag_.getQuantityInStock(ItemLibrary.ITEM.CRAFT_IRON));

		Put(ItemLibrary.ITEM.CRAFT_CLOTH, 1);
		forge.refresh();
		forge.button.OnClicked();
		Assert.Equal(1, hero.itemArmor.level);
		Assert.Equal(0, Bag_.getQuantityInStock(ItemLibrary.ITEM.CRAFT_CLOTH));

		hero.itemWeapon.level = 3;
		Put(ItemLibrary.ITEM.CRAFT_GOLD, 1);
		forge.refresh(UIBlacksmith.TYPE.WEAPON);
		Assert.False(forge.button.isEnabled);
		Assert.False(forge.containerUpgrade.activeSelf);
		forge.button.OnClicked();
		Assert.Equal(3, hero.itemWeapon.level);
		Assert.Equal(1, Bag_.getQuantityInStock(ItemLibrary.ITEM.CRAFT_GOLD));
		Assert.Null(hero.itemWeapon.getNext());
	}

	// ---- job 21: hire at the tavern ----

	static UIHire Tavern(WorldUi ui, BattleConfig.UnitType[] types, int[] costs) {
		UIHire hire = ui.game.hireWindow;
		hire.unitTypes = new List<BattleConfig.UnitType>(types);
		hire.costs = new List<int>(costs);
		// UIWindowManager.open shows the window this way; its close goes through WorldMapState.
		hire.show();
		return hire;
	}

	[Fact]
	public void Job21_Hire_at_the_tavern_pays_the_price_and_adds_the_mercenary() {
		WorldUi ui = new WorldUi();
		ui.Hire(BattleConfig.UnitType.Hero);
		UIHire hire = Tavern(ui, new[] { BattleConfig.UnitType.Paladin, BattleConfig.UnitType.Archer }, new[] { 3, 10 });

		Assert.Equal(BattleConfig.UnitType.Paladin, hire.unitSheet.currentMerc);
		Assert.Equal("3", hire.unitSheet.btnLabel.text);
		Assert.True(hire.btnHire.isEnabled);
		hire.btnHire.OnClicked();
		Unit paladin = ui.army.getUnit(BattleConfig.UnitType.Paladin);
		Assert.NotNull(paladin);
		Assert.Equal(1, paladin.level);
		Assert.Equal(2, Bag_.gold.quantity);

		// Shown again, the tavern no longer offers the paladin, and 2 gold do not pay for the archer.
		hire.refresh();
		Assert.Equal(new[] { BattleConfig.UnitType.Archer }, hire.unitTypes.ToArray());
		Assert.Equal(new[] { 10 }, hire.costs.ToArray());
		Assert.False(hire.btnHire.isEnabled);
		hire.btnHire.OnClicked();
		Assert.Null(ui.army.getUnit(BattleConfig.UnitType.Archer));
		Assert.Equal(2, ui.army.units.Count);
		NoExceptions();
	}

	[Fact]
	public void Army_hires_five_at_most_one_of_each_kind_and_offers_only_unlocked_mercenaries() {
		WorldUi ui = new WorldUi();
		ui.Hire(BattleConfig.UnitType.Hero);
		ui.Hire(BattleConfig.UnitType.Paladin);
		ui.Hire(BattleConfig.UnitType.Paladin);
		Assert.Equal(2, ui.army.units.Count);

		ui.Hire(BattleConfig.UnitType.Archer);
		ui.Hire(BattleConfig.UnitType.Mage);
		ui.Hire(BattleConfig.UnitType.Scout);
		Assert.False(ui.army.canHireUnit());
		ui.Hire(BattleConfig.UnitType.Assassin);
		Assert.Equal(5, ui.army.units.Count);
		Assert.Null(ui.army.getUnit(BattleConfig.UnitType.Assassin));

		ui.army.removeUnit(ui.army.getUnit(BattleConfig.UnitType.Scout));
		MetaGame meta = MetaGame.GetInstance();
		List<BattleConfig.UnitType> offered = ui.army.getHireableUnits();
		Assert.DoesNotContain(BattleConfig.UnitType.Paladin, offered);
		foreach (BattleConfig.UnitType type in offered) Assert.True(meta.unitIsUnlock(type));
		BattleConfig.UnitType locked = ui.army.getAllAvailableUnitType(false).Find(t => !meta.unitIsUnlock(t));
		Assert.NotEqual(BattleConfig.UnitType.None, locked);
		Assert.DoesNotContain(locked, offered);
		meta.unlockUnit(locked, 0);
		Assert.Contains(locked, ui.army.getHireableUnits());
		Assert.Single(UINotificationUnlock.Instance.pendingList);

		// A mercenary hired at level 3 starts with the XP of that level.
		ui.army.hire(locked, 0, 3, true);
		Unit veteran = ui.army.getUnit(locked);
		Assert.Equal(3, veteran.level);
		Assert.Equal(veteran.setup.XPs[1].xp, veteran.XP);
	}

	// ---- job 22: rest ----

	[Fact]
	public void Job22_Rest_at_the_campfire_seats_the_living_team_and_the_pillow_heals_every_seat() {
		WorldUi ui = new WorldUi();
		Unit hero = ui.Hire(BattleConfig.UnitType.Hero);
		Unit archer = ui.Hire(BattleConfig.UnitType.Archer);
		Unit mage = ui.Hire(BattleConfig.UnitType.Mage);
		hero.lifeCurrent -= 5;
		archer.lifeCurrent -= 1;
		mage.lifeCurrent = 0;
		UIRest rest = ui.game.restWindow;

		// The rest window's own show (its firecamp sound and the sleep that follows run on the
		// World scene's camera and state), then the heal it invokes half a second into the sleep.
		rest.show(UIWindow.WORLDUI_ANCHOR.CENTER, 0);
		Assert.Same(hero, rest.units[0].unit);
		Assert.Same(archer, rest.units[1].unit);
		Assert.DoesNotContain(rest.units, u => u.unit == mage);
		Assert.False(rest.btnClose.isEnabled);

		rest.heal();
		Assert.Equal(hero.getInGameLifeMax() - 5, hero.lifeCurrent);

		Put(ItemLibrary.ITEM.UNIQUE_PILLOW, 1);
		rest.heal();
		Assert.Equal(hero.getInGameLifeMax() - 5 + WorldConfig.pillowHPHeal, hero.lifeCurrent);
		Assert.Equal(archer.getInGameLifeMax(), archer.lifeCurrent);
		Assert.Equal(0, mage.lifeCurrent);
		Assert.True(rest.units[0].hpHeal.gameObject.activeSelf);

		// The sleep's end gives the fatigue back, within the gauge.
		WorldTime time = WorldTime.GetInstance();
		time.percentExhaust = 20;
		time.updateExhaust(WorldConfig.percentExhaustGainRest);
		Assert.Equal(100f, time.percentExhaust);
		Assert.Equal("jauge_green", ui.game.topBar.gaugeExhaust.gaugeExhaust.spriteName);
		NoExceptions();
	}

	// ---- job 40: keyboard and gamepad navigation ----

	[Fact]
	public void Job40_Gamepad_selects_the_first_mercenary_and_an_arrow_key_moves_to_the_next_one() {
		WorldUi ui = new WorldUi();
		ui.Hire(BattleConfig.UnitType.Hero);
		ControllersManager.hasController = true;
		UIHire hire = Tavern(ui, new[] { BattleConfig.UnitType.Paladin, BattleConfig.UnitType.Archer }, new[] { 3, 4 });
		Host.Run(0.5f);

		GameObject first = hire.units[0].gameObject;
		Assert.Same(first, UICamera.selectedObject);
		Assert.True(Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameHire));

		first.SendMessage("OnKey", KeyCode.RightArrow);
		Assert.Same(hire.units[1].gameObject, UICamera.selectedObject);
		Assert.Equal(BattleConfig.UnitType.Archer, hire.unitSheet.currentMerc);
		Assert.Equal("4", hire.unitSheet.btnLabel.text);

		// Without a pad the same window starts with nothing selected.
		ControllersManager.hasController = false;
		UICamera.selectedObject = null;
		hire.show();
		Assert.Null(UICamera.selectedObject);
		NoExceptions();
	}

	// ---- job 27: in-game menu ----

	/// <summary>What the World scene holds for the in-game menu: the map manager with its state (and
	/// the hero it spawns from the event library's prefab), the camera, the battle UI, the save list
	/// of the quest objects; and the "UIGame" scene's pause menu and options window.</summary>
	static UIMenuIngame World(WorldUi ui) {
		GameObject hero = Host.MakePrefab(new GameObject("hero"));
		Hero heroScript = hero.AddComponent<Hero>();
		heroScript.bulle = WorldUi.Child<tk2dSprite>(hero, "bulle");
		Tagged("EventLibrary").AddComponent<EventLibrary>().heroPrefab = hero;
		Tagged("WorldContainer").AddComponent<WorldContainer>();
		WorldUi.Build<BattleUI>(null, "BattleUI", b => b.battlePanel = WorldUi.Child<UIWidget>(b.gameObject, "panel"));

		GameObject camera = Tagged("HexaCamera");
		camera.SetActive(false);
		camera.AddComponent<tk2dCamera>();
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraRenderNightMobile>().bgWhite = WorldUi.Child<tk2dSprite>(camera, "bgWhite");
		camera.AddComponent<CameraRenderNightPC>();
		camera.AddComponent<WorldCamera>().bgBlack = WorldUi.Child<tk2dTiledSprite>(camera, "bgBlack");
		camera.SetActive(true);

		GameObject map = Tagged("ManagerWorldMap");
		map.SetActive(false);
		map.AddComponent<WorldMapState>();
		WorldMap worldMap = map.AddComponent<WorldMap>();
		map.SetActive(true);
		// Its Start generates or loads the floor, which needs the World scene's tile and event
		// prefabs; the menu only needs the map manager that Awake made (with the hero).
		worldMap.enabled = false;
		// The boot's GameSave.init (a no-op after FirstScene) points the saves at this test's folder.
		Singleton<GameSave>.Instance.init();
		Singleton<GameSave>.Instance.game = new List<GameObject> { map };

		ui.game.windowOptions = WorldUi.Build<UIWindowOptions>(ui.game.gameObject, "options", o => {
			o.gameObject.AddComponent<UIWidget>();
			o.volumeSlider = WorldUi.Child<UISlider>(o.gameObject, "volume");
			o.soundFXSlider = WorldUi.Child<UISlider>(o.gameObject, "soundFX");
			o.container = Go("container", o.gameObject);
		});
		UIMenuIngame menu = WorldUi.Build<UIMenuIngame>(null, "UIMenuIngame", m => {
			GameObject go = m.gameObject;
			m.overlay = WorldUi.Child<UISprite>(go, "overlay");
			m.btnReturnGame = WorldUi.Btn<UIMenuIngameBtnReturnGame>(go, "return", b => b.label = WorldUi.Child<UILabel>(b.gameObject, "label"));
			m.btnSaveQuit = WorldUi.Btn<UIMenuIngameBtnSaveQuit>(go, "saveQuit", b => b.label = WorldUi.Child<UILabel>(b.gameObject, "label"));
			m.btnOptions = WorldUi.Btn<UIMenuIngameBtnOptions>(go, "options", b => b.label = WorldUi.Child<UILabel>(b.gameObject, "label"));
			m.btnHelp = WorldUi.Btn<UIMenuIngameBtnHelp>(go, "help", b => b.label = WorldUi.Child<UILabel>(b.gameObject, "label"));
			m.menuItems = new List<GameObject> { m.btnReturnGame.gameObject, m.btnSaveQuit.gameObject, m.btnOptions.gameObject, m.btnHelp.gameObject };
		});
		Host.Run(0.2f);
		GameConfig.inGame = true;
		return menu;
	}

	[Fact]
	public void Job27_In_game_menu_save_and_quit_writes_the_game_and_goes_back_to_the_main_menu() {
		FirstScene.Load();
		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Contains("UIMenu"), 10f));
		// The boot's GameConfig (a touch build) reset the control scheme.
		GameConfig.simulateControl = GameConfig.Simulate.Console;
		WorldUi ui = new WorldUi();
		ui.Hire(BattleConfig.UnitType.Hero);
		UIMenuIngame menu = World(ui);
		// The player's turn on the map, where a floor's start leaves the state.
		WorldMapState.GetInstance().currentState = WorldMapState.State.PlayerFocus;
		Assert.False(Singleton<GameSave>.Instance.hasGame());

		ui.game.topBar.btnSaveAndQuit.OnClicked();
		Assert.True(menu.gameObject.activeSelf);
		Assert.True(menu.btnSaveQuit.isEnabled);
		Assert.True(menu.btnHelp.isEnabled);
		Assert.True(Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause));

		int levels = Host.LevelsLoaded.Count;
		menu.btnSaveQuit.OnClicked();
		Assert.True(Singleton<GameSave>.Instance.hasGame());
		Assert.NotEmpty(Directory.GetFiles(dataFolder, "ManagerWorldMap.txt", SearchOption.AllDirectories));
		Assert.NotEmpty(Directory.GetFiles(dataFolder, "Persistant.txt", SearchOption.AllDirectories));
		Assert.False(ui.game.inventoryWindow.gameObject.activeSelf);
		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Count > levels, 5f));
		Assert.Equal("UIMenu", Host.LevelsLoaded[levels]);
		NoExceptions();
	}

	[Fact]
	public void In_game_menu_refuses_to_save_in_an_event_opens_the_options_and_gives_the_controls_back() {
		WorldUi ui = new WorldUi();
		ui.Hire(BattleConfig.UnitType.Hero);
		UIMenuIngame menu = World(ui);
		ControllersManager controls = Singleton<ControllersManager>.Instance;
		WorldMapState.GetInstance().currentState = WorldMapState.State.EventStart;
		controls.setInterfaces(ControllersManager.UserInterface.InGameEvent);

		ui.game.topBar.btnSaveAndQuit.OnClicked();
		Assert.False(menu.btnSaveQuit.isEnabled);
		Assert.False(menu.btnHelp.isEnabled);

		// Options open over the pause menu and hand its controls back when closed.
		ui.game.openOption();
		Assert.True(ui.game.windowOptions.gameObject.activeSelf);
		Assert.True(controls.inUI(ControllersManager.UserInterface.MenuOptions));
		ui.game.closeOption();
		Assert.True(controls.inUI(ControllersManager.UserInterface.InGamePause));

		menu.btnReturnGame.OnClicked();
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(controls.inUI(ControllersManager.UserInterface.InGameEvent));

		// Out of a game the save-and-quit does nothing at all.
		GameConfig.inGame = false;
		WorldMapState.GetInstance().currentState = WorldMapState.State.PlayerFocus;
		ui.game.saveAndQuit();
		Assert.False(Singleton<GameSave>.Instance.hasGame());
		Assert.Empty(Host.LevelsLoaded);
		NoExceptions();
	}
}
