/*
 * Drives the world-map event system through its real UI and singletons, and checks the results.
 * Each test first calls WorldScene.NewGame or WorldScene.Boot. It then finds or builds an event,
 * clicks choices by label, steps frames with Host, and asserts on EventStore, WorldMapState,
 * WorldFloorStore, the bag and the event window. Choice and description labels are compared as raw
 * text keys. Tests that run the full game end with NoExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Inherits Host, Tagged and NoExceptions from GameTest; every test reads and changes shared
/// singleton stores.
/// </summary>
public class EventTests : GameTest
{
	[Fact]
	public void Job15_Events_in_buildings_the_home_is_searched_and_visited() {
		WorldScene.NewGame(new QuestFloorBegin());
		// The exact type match leaves out subclasses of EventSH, and Single throws unless the
		// starting floor holds exactly one plain home.
		EventSH home = (EventSH)EventStore.GetInstance().events.Single(e => e.GetType() == typeof(EventSH));
		UIEvent window = UIGame.Instance.eventWindow;

		// Goes through the map's information object for the event, the same path a click on the
		// map takes.
		WorldMapUI.GetInstance().clickOnEvent(WorldMapUI.GetInstance().getInformationByEvent(home));
		Assert.Equal("event_playershome_intro", window.labelDescription.text);
		Assert.Equal(new[] { "event_choice_search", "event_choice_leave" }, WorldScene.Choices().Select(b => b.label.text));
		Assert.Equal(WorldMapState.State.EventStarted, WorldMapState.GetInstance().currentState);

		WorldScene.Click("event_choice_search");
		// The search finishes over several frames, so this polls until visited flips, giving up
		// after two seconds.
		Assert.True(Host.RunUntil(() => home.visited, 2f));
		// One more frame lets the window rebuild its choices after the visit.
		Host.Frame();
		Assert.Empty(home.options);
		// Uses == instead of Assert.Null because Unity's overloaded operator treats a destroyed
		// object as equal to null.
		Assert.True(home.goSocle == null);
		Assert.Equal(new[] { "event_choice_takeall" }, WorldScene.Choices().Select(b => b.label.text));
		NoExceptions();
	}

	[Fact]
	public void A_house_without_loot_is_searched_and_nothing_is_found() {
		WorldScene.NewGame(new QuestFloorBegin());
		EventSH home = (EventSH)EventStore.GetInstance().events.Single(e => e.GetType() == typeof(EventSH));
		// Both loot sources are cleared, the default and each search option's override, so the
		// search has nothing to find.
		home.lootDefault = null;
		foreach (EventAction option in home.options) if (option is EventActionSearch search) search.lootOverride = null;

		WorldMapUI.GetInstance().clickOnEvent(WorldMapUI.GetInstance().getInformationByEvent(home));
		WorldScene.Click("event_choice_search");
		Assert.True(Host.RunUntil(() => home.visited, 2f));
		Host.Frame();
		Assert.Equal("event_all_noloots", UIGame.Instance.eventWindow.labelDescription.text);
		NoExceptions();
	}

	[Fact]
	public void Military_and_civilian_search_events_come_out_as_one_of_their_variants_with_options() {
		WorldScene.Boot();

		// The generic military id resolves to a concrete variant: never the search subtype, the
		// bare base class or variant 19.
		HexaEvent military = EventLibrary.createEvent(EventLibrary.EVT_ID.MILITARY_GENERIC);
		Assert.IsAssignableFrom<EventMilitaryGeneric>(military);
		Assert.False(military is EventMilitarySearch || military.GetType() == typeof(EventMilitaryGeneric) || military is EventMilitaryGeneric19);
		// The chosen variant reports a watchtower, while the bare base class reports a round
		// tower.
		Assert.Equal(EventLibrary.BUILDING.WATCHTOWER, ((EventBuilding)military).getBuilding());
		military.create();
		Assert.NotEmpty(military.options);
		// Each option must point back to the event that created it.
		Assert.All(military.options, o => Assert.Same(military, o.evtLinked));

		HexaEvent search = EventLibrary.createEvent(EventLibrary.EVT_ID.CIVILIAN_SEARCH);
		// On the booted floor, a civilian search is one of these four variants and never the
		// merchant variant 9.
		Assert.Contains(search.GetType(), new[] { typeof(EventCivilianGeneric1), typeof(EventCivilianGeneric2), typeof(EventCivilianGeneric3), typeof(EventCivilianGeneric4) });
		search.create();
		Assert.NotEmpty(search.options);
		Assert.All(search.options, o => Assert.Same(search, o.evtLinked));
	}

	[Fact]
	public void Search_events_give_a_merchant_past_floor_1_until_the_floor_has_one() {
		WorldScene.Boot();
		WorldFloorStore store = WorldFloorStore.GetInstance();
		store.floorCurrent = 3;

		// Floor 3 has no merchant yet, so the first civilian search is forced to the merchant
		// variant, which raises floor3.nbMerchant.
		Assert.IsType<EventCivilianGeneric9>(EventLibrary.createEvent(EventLibrary.EVT_ID.CIVILIAN_SEARCH));
		Assert.Equal(WorldConfig.nbMinimumMerchant, store.floor3.nbMerchant);
		// After one creation the count has reached nbMinimumMerchant, so later civilian searches
		// on this floor pick other variants.
		Assert.IsNotType<EventCivilianGeneric9>(EventLibrary.createEvent(EventLibrary.EVT_ID.CIVILIAN_SEARCH));
		// The military search skips its merchant variant 19 because floor 3 already has its
		// merchant from the civilian event.
		Assert.IsNotType<EventMilitaryGeneric19>(EventLibrary.createEvent(EventLibrary.EVT_ID.MILITARY_SEARCH));
		store.floorCurrent = 4;
		// Floor 4 has no merchant yet, so the military search now yields the merchant variant.
		Assert.IsType<EventMilitaryGeneric19>(EventLibrary.createEvent(EventLibrary.EVT_ID.MILITARY_SEARCH));
		Assert.Equal(EventLibrary.BUILDING.ROUND_TOWER, new EventMilitaryGeneric().getBuilding());
	}

	[Fact]
	public void Building_neighbours_take_the_tiles_the_neighbour_library_holds_for_the_building() {
		// The callback goes to NewGame so that the blacksmith entry already exists when the
		// world's buildings and their surroundings are built.
		WorldScene.NewGame(new QuestFloorBegin(), 1, () => {
			GameObject flowers = new GameObject("flowers-test");
			// Turned into a prefab so it can be placed as a tile; placed tiles report this name as
			// their tileID.
			Host.MakePrefab(flowers);
			flowers.AddComponent<HexaSprite>();
			EventNeighboorLibrary.Entry entry = new EventNeighboorLibrary.Entry();
			entry.building = EventLibrary.BUILDING.BLACKSMITH;
			entry.tiles.Add(flowers);
			Singleton<EventNeighboorLibrary>.Instance.entries.Add(entry);
		});
		EventStore events = EventStore.GetInstance();
		HexaEvent smith = events.events.OfType<EventBlacksmithGeneric>().Single();
		Assert.Equal(EventLibrary.BUILDING.BLACKSMITH, smith.getTile().building);

		// Only neighbours that are not roads and hold no event are open to decoration, and each of
		// them must become a flower tile.
		List<HexaTile> around = WorldScene.Neighbours(smith.position).Select(p => TileStore.GetInstance().getHexaTileByCoords(p))
			.Where(t => t != null && !t.isRoad() && !events.hasEvent(t.position)).ToList();
		Assert.NotEmpty(around);
		Assert.All(around, t => Assert.Equal("flowers-test", t.tileID));
		// The reverse check: every flower tile sits next to the smithy, so the entry applies to no
		// other building.
		IEnumerable<HexaTile> flowered = TileStore.GetInstance().hTiles.Cast<HexaTile>().Where(t => t != null && t.tileID == "flowers-test");
		Assert.All(flowered, t => Assert.Contains(t.position, WorldScene.Neighbours(smith.position)));
		NoExceptions();
	}

	[Fact]
	public void Bribe_cost_follows_difficulty_and_the_book_and_off_road_npcs_only_offer_to_leave() {
		WorldScene.Boot();
		EventFightGuards guards = new EventFightGuards();
		EventActionCorrupt bribe = new EventActionCorrupt();
		// The action is linked to its event before init.
		bribe.setEvent(guards);
		bribe.init();

		guards.difficulty = HexaEvent.DIFFICULTY.HARD;
		// Hard difficulty gives 5, read through the quantity that UIEventConfig.addChoice puts on
		// the choice.
		Assert.Equal(5, new UIEventConfig(guards).addChoice(bribe).itemRequired.quantity);
		guards.difficulty = HexaEvent.DIFFICULTY.EASY;
		// Easy gives 2, and holding the book of corruption lowers it to 1.
		Assert.Equal(2, bribe.getItemRequiredQt());
		Bag.GetInventory().add(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFCORRUPT, 1));
		Assert.Equal(1, bribe.getItemRequiredQt());

		EventQuest offRoad = new EventCivilianGenericQuest1();
		// On this off-road quest NPC, a bribe is turned into a plain non-gameplay leave option.
		EventAction offRoadBribe = offRoad.addOption(new EventActionCorrupt());
		Assert.Equal("event_choice_leave", offRoadBribe.name);
		Assert.False(offRoadBribe.isGameplay);
		offRoad.addOption(new EventActionLeave());
		UIEventConfig shown = new UIEventConfig(offRoad);
		// Building the choices drops the real leave option added later, so the converted bribe is
		// the only way out.
		shown.addChoices(false);
		Assert.DoesNotContain(shown.choices, c => c.action is EventActionLeave);
		Assert.Contains(shown.choices, c => c.action == offRoadBribe);
	}

	[Fact]
	public void Campfire_offers_its_searches_once_and_only_after_the_fire_is_relit() {
		WorldScene.NewGame(new QuestFloorBegin());
		EventNatureGeneric1 camp = new EventNatureGeneric1();
		camp.create();
		// While the fire is out, neither the search nor the dig option is offered.
		Assert.DoesNotContain(camp.options, o => o.name == "event_choice_search" || o.name == "event_choice_dig");

		// Executing the restore action needs the campfire set as the current building.
		WorldMapState.GetInstance().currentBuilding = camp;
		camp.options.OfType<EventNatureGeneric1.EventActionRestoreFire3>().Single().execute();
		// Single also fails on duplicates, so relighting adds each option exactly once.
		Assert.Single(camp.options, o => o.name == "event_choice_search");
		Assert.Single(camp.options, o => o.name == "event_choice_dig");
		NoExceptions();
	}

	[Fact]
	public void Job16_Loot_found_in_the_home_is_shown_and_taken_into_the_bag() {
		WorldScene.NewGame(new QuestFloorBegin());
		EventSH home = (EventSH)EventStore.GetInstance().events.Single(e => e.GetType() == typeof(EventSH));
		Inventory bag = Bag.GetInventory();
		int gold = bag.gold.quantity;
		WorldMapUI.GetInstance().clickOnEvent(WorldMapUI.GetInstance().getInformationByEvent(home));
		WorldScene.Click("event_choice_search");
		// Waits for the take-all button instead of the visited flag, because the loot must be
		// shown before it can be taken.
		Assert.True(Host.RunUntil(() => WorldScene.Choices().Any(b => b.label.text == "event_choice_takeall"), 2f));

		// Loot slots are padded with EMPTY items, which are filtered out here.
		List<Item> found = home.actLoot.loot.items.Where(i => i.id != ItemLibrary.ITEM.EMPTY).ToList();
		Assert.Contains(found, i => i.id == ItemLibrary.ITEM.GOLD && i.quantity == 2);
		// The window must show exactly the found items, in order, in its active slots.
		Assert.Equal(found, UIGame.Instance.eventWindow.evtLoot.items.Where(s => s.gameObject.activeSelf).Select(s => s.item));
		WorldScene.Click("event_choice_takeall");
		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus, 2f));

		// Taking all adds the 2 gold and every other item, then clears the loot and closes the
		// window.
		Assert.Equal(gold + 2, bag.gold.quantity);
		Assert.All(found.Where(i => i.id != ItemLibrary.ITEM.GOLD), i => Assert.True(bag.has(i.id)));
		Assert.Null(home.actLoot.loot);
		Assert.False(UIGame.Instance.eventWindow.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Loot_rules_closed_chests_quantities_and_five_slots() {
		WorldScene.Boot();
		EventLoot chest = new EventLootGold();
		// A closed chest counts as not empty; once opened it counts as empty.
		chest.setChest(true);
		Assert.False(chest.isEmpty());
		chest.isChestOpened = true;
		Assert.True(chest.isEmpty());

		EventLoot halved = new EventLoot();
		// 3 × 0.5 = 1.5, which comes out as 2 pieces of bread.
		halved.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_BREAD).setQt(3).setQtyMultiplier(0.5f).setNeedItem(true));
		halved.makeItems();
		Assert.Equal(2, halved.get(ItemLibrary.ITEM.FOOD_BREAD).quantity);

		// The loot-level quantity of 4 replaces the item's own quantity of 1.
		EventLoot fixedQty = new EventLoot().setQt(4);
		fixedQty.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MEAT).setQt(1).setNeedItem(true));
		fixedQty.makeItems();
		Assert.Equal(4, fixedQty.get(ItemLibrary.ITEM.FOOD_MEAT).quantity);

		// Seven items are asked for, but only five slots come out non-empty.
		EventLoot many = new EventLoot();
		foreach (ItemLibrary.ITEM id in new[] { ItemLibrary.ITEM.FOOD_BREAD, ItemLibrary.ITEM.FOOD_MEAT, ItemLibrary.ITEM.FOOD_CHEESE_2,
			ItemLibrary.ITEM.SCROLL_RUNAWAY, ItemLibrary.ITEM.SCROLL_XP, ItemLibrary.ITEM.SCROLL_REZ, ItemLibrary.ITEM.LOCKPICK })
			many.itemIDs.Add(new EventLootItem().setId(id).setQt(1).setNeedItem(true));
		many.makeItems();
		Assert.Equal(5, many.items.Count(i => i.id != ItemLibrary.ITEM.EMPTY));
	}

	[Fact]
	public void Job23_Quests_accepting_a_quest_in_a_building_registers_it_for_the_next_floor() {
		Quest floor = WorldScene.NewGame(new QuestFloorBegin());
		// Picks a house that can host an encounter but has none, and is not the player's home.
		EventHouse house = EventStore.GetInstance().events.OfType<EventHouse>().First(h => h.canHaveFight && !h.hasFight && !(h is EventSH));
		EventQuest quest = new EventCivilianGenericQuest1();
		// As EventMilitaryGeneric.choose attaches a quest giver when the floor allows one.
		quest.isInBuilding = true;
		// The quest and house are linked both ways and the house is marked as holding an
		// encounter.
		quest.building = house;
		house.evtFight = quest;
		house.hasFight = true;
		quest.create();

		WorldMapUI.GetInstance().clickOnEvent(WorldMapUI.GetInstance().getInformationByEvent(house));
		// Continuing past the house intro opens the quest giver's text.
		WorldScene.Click("event_choice_continue");
		Assert.Equal("event_genciv_opt21", UIGame.Instance.eventWindow.labelDescription.text);
		Assert.Equal(new[] { "event_choice_accept", "event_choice_decline" }, WorldScene.Choices().Select(b => b.label.text));
		WorldScene.Click("event_choice_accept");

		Assert.Equal("event_genciv_opt21_res1a", UIGame.Instance.eventWindow.labelDescription.text);
		// Accepting also makes the house skip its intro on the next visit.
		Assert.True(quest.isAccepted && house.skipIntro);
		WorldFloorQuest registered = WorldFloorStore.GetInstance().currentQuests.Single();
		Assert.Same(quest, registered.evt);
		// A quest accepted on the first floor is sent to floor 2.
		Assert.Same(WorldFloorStore.GetInstance().floor2, registered.destination);
		HexaQuestIndicator indicator = WorldMapQuest.GetInstance().indicators.Single();
		Assert.Same(registered, indicator.quest);
		// The indicator points at the exit tile of the current floor.
		Assert.Equal((Vector3)floor.exit.position, indicator.getDestinationTile());
		Host.Run(0.2f); // the indicator follows the hero in LateUpdate
		NoExceptions();
	}

	[Fact]
	public void Quests_expire_once_their_floor_is_passed_and_wait_in_a_building_of_their_floor() {
		WorldScene.Boot();
		GameObject overlay = Tagged("WorldMapUI");
		// The object tagged as the map overlay gets a WorldMapQuest so the stores have quest
		// indicators to work with.
		overlay.AddComponent<WorldMapQuest>();
		WorldFloorStore store = WorldFloorStore.GetInstance();
		WorldFloorQuest toFloor2 = new WorldFloorQuest { evt = new EventCivilianGenericQuest1(), destination = store.floor2 };
		WorldFloorQuest toFloor3 = new WorldFloorQuest { evt = new EventCivilianGenericQuest2(), destination = store.floor3 };
		store.currentQuests.Add(toFloor2);
		store.currentQuests.Add(toFloor3);

		store.setNextFloor();
		// The first floor change keeps both quests, since neither destination has been passed yet.
		Assert.Equal(new[] { toFloor2, toFloor3 }, store.currentQuests);
		Quest floor2 = new QuestFloorCampaign();
		floor2.setup();
		store.currentQuest = floor2;
		// Setting up floor 2's pattern places its quest in a house as that house's encounter.
		floor2.setupPattern();
		EventHouse house = Assert.IsAssignableFrom<EventHouse>(toFloor2.evtDestination);
		Assert.True(toFloor2.evt.isResult && toFloor2.evt.isInBuilding && house.hasFight);
		Assert.Same(toFloor2.evt, house.evtFight);
		Assert.Contains(floor2.steps, s => s.hEvents.Contains(house));
		// The floor 3 quest gets no building while floor 2 is being set up.
		Assert.Null(toFloor3.evtDestination);

		store.setNextFloor();
		// Each further floor change drops the quests whose destination floor has been passed.
		Assert.Equal(new[] { toFloor3 }, store.currentQuests);
		store.setNextFloor();
		Assert.Empty(store.currentQuests);
	}

	[Fact]
	public void Job30_Tutorial_the_jester_at_the_start_walks_through_topics_and_back() {
		WorldScene.NewGame(new QuestFloorBegin());
		EventNPCTutoWorldMap jester = EventStore.GetInstance().events.OfType<EventNPCTutoWorldMap>().Single();
		UIEvent window = UIGame.Instance.eventWindow;

		WorldMapUI.GetInstance().clickOnEvent(WorldMapUI.GetInstance().getInformationByEvent(jester));
		Assert.Equal("tutorial_world_intro", window.labelDescription.text);
		WorldScene.Click("story_choice_continue");
		// Continuing past the intro shows the eight-entry topic menu.
		Assert.Equal(8, WorldScene.Choices().Count);
		WorldScene.Click("event_choice_tuto_buildings");
		Assert.Equal(new[] { "event_choice_tuto_buildings", "event_choice_tuto_taverns", "event_choice_tuto_blacksmith", "menu_back" },
			WorldScene.Choices().Select(b => b.label.text));
		WorldScene.Click("event_choice_tuto_taverns");
		Assert.Equal("tutorial_world_opt1_res2", window.labelDescription.text);
		// Each back step goes up one menu level: first to the buildings page, then to the main
		// topic list.
		WorldScene.Click("menu_back");
		Assert.Equal("tutorial_world_opt3", window.labelDescription.text);
		WorldScene.Click("menu_back");
		Assert.Equal("tutorial_world_opt1", window.labelDescription.text);
		WorldScene.Click("event_choice_leave");

		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus, 2f));
		Assert.False(window.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Battle_tutorial_button_opens_topics_and_back_returns_to_the_menu() {
		WorldScene.Boot();
		UIEvent window = WorldScene.EventWindow();
		// One frame runs before the tutorial button is looked up.
		Host.Frame();
		BtnTutoBattle tuto = WorldScene.Btn<BtnTutoBattle>(UIGame.Instance.gameObject, "tuto");

		tuto.OnClicked();
		Assert.Equal("tutorial_battle_intro", window.labelDescription.text);
		WorldScene.Click("story_choice_continue");
		// The battle tutorial reuses the world tutorial's menu text key for its topic list.
		Assert.Equal("tutorial_world_opt1", window.labelDescription.text);
		Assert.Equal(new[] { "event_choice_tuto_rule_base", "event_choice_tuto_rule_advanced", "event_choice_tuto_fighters",
			"event_choice_tuto_skills", "event_choice_tuto_exhaust", "event_choice_tuto_potions", "event_choice_leave" },
			WorldScene.Choices().Select(b => b.label.text));

		WorldScene.Click("event_choice_tuto_fighters");
		Assert.Equal("tutorial_battle_opt3", window.labelDescription.text);
		Assert.Equal(new[] { "event_choice_tuto_melee", "event_choice_tuto_range", "menu_back" }, WorldScene.Choices().Select(b => b.label.text));
		WorldScene.Click("event_choice_tuto_range");
		Assert.Equal("tutorial_battle_opt3_res2", window.labelDescription.text);
		WorldScene.Click("menu_back");
		Assert.Equal("tutorial_battle_opt3", window.labelDescription.text);
		WorldScene.Click("menu_back");
		Assert.Equal("tutorial_world_opt1", window.labelDescription.text);
		// Going back to the menu leaves the event running, so the window stays open.
		Assert.Equal(WorldMapState.State.EventStarted, WorldMapState.GetInstance().currentState);
		NoExceptions();
	}
}
