/*
 * Tests of the world map: floor generation and its room pattern, path finding on the hex grid, the
 * hero's walk and what it costs in time, the day, weather and exhaustion clock, the change of
 * floor, the map window and the two endings. The tests reach the game through WorldScene, which
 * builds as plain tagged GameObjects the objects the world code looks up. Boot gives the
 * persistent objects, the bars, an EventStore and a new world, for tests that call the stores
 * directly. NewGame boots to the menu level, lets the guild launch a quest, builds the World level
 * when the host loads it, then Generate steps through the generation frames. GameTest gives each
 * test a fresh host and data folder, so build order matters only within one test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTest;

/// <summary>
/// Most tests begin with WorldScene.Boot or WorldScene.NewGame, because the singletons they read
/// come from the objects those helpers build.
/// </summary>
public class WorldTests : GameTest
{
	[Fact]
	public void Job12_Floor_generation_lays_a_walkable_floor() {
		// Floor 1 with the opening quest; NewGame returns the quest the floor store holds once
		// generation has run.
		Quest quest = WorldScene.NewGame(new QuestFloorBegin());

		Assert.Equal(1, Player.GetInstance().idCurrentFloor);
		// Rooms reached from the start room over roads listed in either direction; every room must
		// be in this set, so no room is cut off.
		HashSet<QuestPatternStep> linked = WorldScene.Linked(quest, quest.getStartPosStep());
		Assert.All(quest.steps, s => Assert.Contains(s, linked));
		Assert.Contains(quest.getStartPosStep().hEvents, e => e is EventNPCTutoWorldMap);
		Assert.Contains(quest.getEndPosStep().hEvents, e => e is EventExit);
		List<HexaEvent> events = EventStore.GetInstance().events;
		// Every event placed in a room, friendly or enemy, must be registered in the EventStore,
		// and every registered event must have an information marker on the map overlay.
		Assert.All(quest.steps.SelectMany(s => s.hEvents.Concat(s.hEventEnemy)), e => Assert.Contains(e, events));
		Assert.All(events, e => Assert.NotNull(WorldMapUI.GetInstance().getInformationByEvent(e)));
		// A building's tile holds 0 in the path map, the same value the TileStore test writes to
		// block a tile.
		Assert.All(events.OfType<EventBuilding>(), e => Assert.Equal(0, TileStore.GetInstance().map[(int)e.position.x, (int)e.position.y]));
		Vector3 start = WorldScene.Tileset(quest.getStartPosStep()).startPos;
		Vector3 exit = WorldScene.Tileset(quest.getEndPosStep()).startPos;
		// The exit must be reachable tile by tile along painted road links, which is stricter than
		// the room links checked above.
		Assert.Contains(exit, WorldScene.Road(start));
		// After generation the hero stands on the start tile, that tile is marked visited, and the
		// player has the focus.
		Assert.Equal(start, WorldMap.GetInstance().hero.tileCoord);
		Assert.True(HeroStore.GetInstance().isVisited(start));
		Assert.Equal(WorldMapState.State.PlayerFocus, WorldMapState.GetInstance().currentState);
		NoExceptions();

		// With an enemy in every room, no room is left for the day's new enemy.
		EventNPC enemy = quest.steps.SelectMany(s => s.hEventEnemy).First();
		// Puts the same enemy into each room that has none, so getAvailableStep has no free room
		// left; it runs on a task with a five second wait, so a search that never ends fails the
		// test instead of hanging it.
		foreach (QuestPatternStep s in quest.steps) if (s.hEventEnemy.Count == 0) s.hEventEnemy.Add(enemy);
		Assert.True(System.Threading.Tasks.Task.Run(() => Assert.Null(quest.getAvailableStep())).Wait(5000));
	}

	[Fact]
	public void Quest_pattern_keeps_start_exit_and_castle_reachable_around_blocked_rooms() {
		// Boot leaves floor 1 and an opening quest; the test swaps in a town quest on floor 3,
		// calling setup and storing it as the current quest before setupPattern lays the rooms.
		WorldScene.Boot();
		WorldFloorStore store = WorldFloorStore.GetInstance();
		store.floorCurrent = 3;
		Quest quest = new QuestFloorTown();
		quest.setup();
		store.currentQuest = quest;

		quest.setupPattern();

		// At least one room position is blocked and never more than the configured total, and no
		// room is laid on a blocked position.
		Assert.InRange(quest.blockedPos.Count, 1, WorldConfig.blockedTotal);
		// Room coordinates are converted with getBasicCoords before the lookup, so they compare in
		// the form blockedPos holds.
		Assert.DoesNotContain(quest.steps, s => quest.blockedPos.Contains(Quest.getBasicCoords(s.coords)));
		HashSet<QuestPatternStep> linked = WorldScene.Linked(quest, quest.getStartPosStep());
		Assert.Contains(quest.getEndPosStep(), linked);
		// The castle position is in tileset coordinates here and is mapped back to its room, which
		// must be linked to the start like the exit.
		Assert.Contains(quest.getStepByCoord(Quest.getTilesetCoords(quest.castlePos)), linked);
		Assert.Contains(quest.steps, s => s.hEvents.Any(e => e is EventCastleTown));
	}

	[Fact]
	public void A_new_world_sets_the_eight_floors_and_the_mercenary_quest_floor() {
		// As the boot's GameConfig.Awake sets it for the touch build.
		GameConfig.UNLOCK_MERCENARIES = false;
		// Boot lays a new world under the GameConfig values set above; GameTest puts the changed
		// switches back after the test.
		WorldScene.Boot();
		WorldFloorStore store = WorldFloorStore.GetInstance();

		// The eight floors pair up: two campaign, two town, two mountain, then one ruin floor and
		// the castle floor.
		Assert.Equal(new[] { GameConfig.FloorType.Campaign, GameConfig.FloorType.Campaign, GameConfig.FloorType.Town, GameConfig.FloorType.Town,
			GameConfig.FloorType.Mountain, GameConfig.FloorType.Mountain, GameConfig.FloorType.Ruin, GameConfig.FloorType.Castle },
			store.getFloors().Select(f => f.floorType));
		Assert.Equal(Enumerable.Range(1, 8), store.getFloors().Select(f => f.floorID));
		Assert.Equal(1, store.floorCurrent);
		Assert.Equal(0, store.floor1.nbTavern);
		Assert.Equal(1, store.floor2.nbCastle);
		Assert.Equal(1, store.floor2.nbVortexNecropolis);
		Assert.Equal(BattleConfig.UnitType.DarkDruid, store.unitQuest);
		// The mercenary quest's floor is found from the quest's unit type, and that floor carries
		// exactly one mercenary quest.
		Assert.Equal(1, store.getFloorCurrent(EventQuestMercenary.getFloorByType(store.unitQuest)).nbQuestMercenaries);
	}

	[Fact]
	public void TileStore_path_goes_around_a_blocked_tile_and_is_empty_when_walled_off() {
		// A bare TileStore: newMap, then a 5 by 3 grid of path tiles, x from 0 to 4 and y from 0
		// to 2.
		TileStore store = Tagged("TileStore").AddComponent<TileStore>();
		store.newMap();
		for (int x = 0; x < 5; x++)
			for (int y = 0; y < 3; y++)
				store.setupPathTile(new HexaTile(new Vector3(x, y)));
		// Blocks the middle tile of row 1, so the straight line from (0,1) to (4,1) is cut and the
		// path has to pass through row 0 or row 2.
		store.map[2, 1] = 0;

		// The path includes both ends, and each step must be one of the hex neighbours of the one
		// before it.
		List<Vector3> path = store.getPath(new Vector3(0, 1), new Vector3(4, 1));

		Assert.Equal(new Vector3(0, 1), path.First());
		Assert.Equal(new Vector3(4, 1), path.Last());
		Assert.DoesNotContain(new Vector3(2, 1), path);
		for (int i = 1; i < path.Count; i++)
			Assert.Contains(path[i], WorldScene.Neighbours(path[i - 1]));
		// Walls in the target by zeroing every neighbour of (4,1); negative coordinates are
		// skipped because they cannot index the map array.
		foreach (Vector3 wall in WorldScene.Neighbours(new Vector3(4, 1)))
			if (wall.x >= 0 && wall.y >= 0) store.map[(int)wall.x, (int)wall.y] = 0;
		// With no way through, getPath gives an empty list rather than null.
		Assert.Empty(store.getPath(new Vector3(0, 1), new Vector3(4, 1)));
	}

	[Fact]
	public void Job13_Move_on_the_hex_map_walks_the_road_from_an_arrow_costing_time_and_revealing_tiles() {
		WorldScene.NewGame(new QuestFloorBegin());
		Hero hero = WorldMap.GetInstance().hero;
		WorldTime time = WorldTime.GetInstance();
		HexaTile start = TileStore.GetInstance().getHexaTileByCoords(hero.tileCoord);
		// The direction arrows shown around the hero are the active objects of the arrow pool.
		List<HexaArrowDirection> arrows = WorldMapUI.GetInstance().prefabsUIArrowDirection.Where(a => a.gameObject.activeSelf).ToList();
		// One arrow for each road leaving the start tile; both sides are sorted so the order of
		// the pool does not matter.
		Assert.Equal(start.roadNeighboors.OrderBy(d => d), arrows.Select(a => a.currentDirection).OrderBy(d => d));
		HexaArrowDirection arrow = arrows[0];
		int before = time.currentTime;

		// Clicking an arrow starts the walk at once: the state is PlayerMoving, the hero's tile is
		// already the neighbour in that direction, and one step at the night rate has been
		// charged, since the clock is still in the night at a new game's start.
		arrow.onColliderClick();
		Assert.Equal(WorldMapState.State.PlayerMoving, WorldMapState.GetInstance().currentState);
		Assert.Equal(HexaTool.getNeighboorPos(arrow.currentDirection, start.position), hero.tileCoord);
		Assert.Equal(before + WorldConfig.timeWalkNight, time.currentTime);
		// The hero may walk on along the road over more tiles until the state returns to
		// PlayerFocus, so the test does not assume a single step.
		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus, 20f));

		// Integer division gives the steps walked; the next assertion holds only if the time spent
		// is an exact multiple of the night rate, e.g. three tiles cost before plus three times
		// timeWalkNight.
		int steps = (time.currentTime - before) / WorldConfig.timeWalkNight;
		Assert.Equal(before + steps * WorldConfig.timeWalkNight, time.currentTime);
		Assert.True(steps >= 1 && TileStore.GetInstance().getHexaTileByCoords(hero.tileCoord).isRoad());
		Assert.Equal(hero.tileCoord, HeroStore.GetInstance().tileCoord);
		HexaFOV fov = TileStore.GetInstance().fov;
		Assert.Equal(hero.tileCoord, fov.start);
		// Every tile in the field of view from the hero's new tile counts as visited.
		Assert.All(fov.visibles, v => Assert.True(HeroStore.GetInstance().isVisited(v.position)));
		// The arrows move to the new tile: each active arrow sits on the neighbour its direction
		// names.
		Assert.All(WorldMapUI.GetInstance().prefabsUIArrowDirection.Where(a => a.gameObject.activeSelf),
			a => Assert.Equal(HexaTool.getNeighboorPos(a.currentDirection, hero.tileCoord), a.tileCoord));
		NoExceptions();
	}

	[Fact]
	public void Hero_walk_costs_day_time_and_boots_shorten_it() {
		WorldScene.NewGame(new QuestFloorBegin());
		Hero hero = WorldMap.GetInstance().hero;
		WorldTime time = WorldTime.GetInstance();
		// 600 minutes falls in the DAY range (540 to 1080), and setNight(0) recomputes the day
		// state after the direct write, so walking costs timeWalk rather than the night rate.
		time.currentTime = 600;
		time.setNight(0);
		HexaTool.neighboorPos road = TileStore.GetInstance().getHexaTileByCoords(hero.tileCoord).roadNeighboors[0];

		hero.move(road);
		Assert.Equal(600 + WorldConfig.timeWalk, time.currentTime);

		// With the boots in the bag the walk back, in the opposite direction, costs timeWalk times
		// bootsTimeMultiplier, rounded by Mathf.RoundToInt, which returns the even integer at .5,
		// e.g. 12.5 gives 12.
		Bag.GetInventory().add(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOTS, 1));
		hero.move(HexaTool.getInvertDirection(road));
		Assert.Equal(600 + WorldConfig.timeWalk + Mathf.RoundToInt(WorldConfig.timeWalk * WorldConfig.bootsTimeMultiplier), time.currentTime);
	}

	[Fact]
	public void Job14_Day_and_night_waiting_turns_the_clock_and_the_light() {
		// The camera is built because the wait turns the light, which the test reads through
		// WorldCamera.night.
		WorldScene.Boot();
		WorldScene.Camera();
		WorldTime time = WorldTime.GetInstance();
		time.initTime();
		bool woke = false;

		// The wait gets its minutes and a callback run when it ends; RunUntil gives it up to three
		// seconds of host time to finish.
		WorldMapState.GetInstance().wait(240, 0.5f, () => woke = true);
		Assert.True(Host.RunUntil(() => woke, 3f));

		// initTime starts the clock at 3 * 60 = 180 minutes; 180 + 240 = 420 is past 360, so the
		// state is MORNING, still on day 1, with no night shade.
		Assert.Equal(3 * 60 + 240, time.currentTime);
		Assert.Equal(WorldTime.DayState.MORNING, time.currentDayState);
		Assert.Equal(1, time.nbDays);
		Assert.Equal(0f, WorldCamera.GetInstance().night);

		// A wait under an hour, as a 30 minute search takes, turns the clock by its minutes too.
		woke = false;
		WorldMapState.GetInstance().wait(30, 0.5f, () => woke = true);
		Assert.True(Host.RunUntil(() => woke, 3f));
		// A 30 minute wait adds exactly its minutes: 420 + 30 = 450.
		Assert.Equal(3 * 60 + 240 + 30, time.currentTime);
		NoExceptions();
	}

	[Fact]
	public void Day_state_boundaries_and_the_day_change_at_midnight() {
		WorldScene.Boot();
		WorldScene.Camera();
		WorldTime time = WorldTime.GetInstance();
		time.initTime();
		// Boundaries as the test expects them: NIGHT up to 360, MORNING from 361, DAY from 540
		// through 1080, EVENING from 1081, NIGHT again at 1260.
		var expected = new[] {
			(360, WorldTime.DayState.NIGHT), (361, WorldTime.DayState.MORNING), (540, WorldTime.DayState.DAY),
			(1080, WorldTime.DayState.DAY), (1081, WorldTime.DayState.EVENING), (1260, WorldTime.DayState.NIGHT) };
		foreach (var (minutes, state) in expected) {
			time.currentTime = minutes;
			// Writing currentTime does not update the day state by itself; setNight(0) recomputes
			// it.
			time.setNight(0);
			Assert.Equal(state, time.currentDayState);
		}

		time.currentTime = 1430;
		time.nbDays = 2;
		// 1430 + 20 = 1450 goes past 1440 minutes, so the clock wraps to 10, the day count rises
		// from 2 to 3, and 10 minutes falls in the night.
		time.addMinutes(20);

		Assert.Equal(10, time.currentTime);
		Assert.Equal(3, time.nbDays);
		Assert.Equal(WorldTime.DayState.NIGHT, time.currentDayState);
		// The day change queues exactly one notification and puts a king dialog line in the top
		// bar.
		Assert.Equal("event_quest_new_day", UINotification.Instance.pendingList.Single().message);
		Assert.StartsWith("king_dialog_", UIGame.Instance.topBar.dialogKing.txtKing.text);
	}

	[Fact]
	public void Weather_ends_after_its_time_and_snow_falls_only_in_the_mountains() {
		WorldScene.Boot();
		WorldScene.Camera();
		WorldTime time = WorldTime.GetInstance();
		time.initTime();
		time.currentWeather = WorldTime.WeatherState.Rain;
		// Rain with 20 minutes left; a 30 minute step runs past its end.
		time.weatherMinutesLeft = 20;

		time.addMinutes(30);
		Assert.Equal(WorldTime.WeatherState.None, time.currentWeather);
		// When the weather ends, the minutes until the next weather are drawn between 240 and 480.
		Assert.InRange(time.weatherMinutesLeft, 240, 480);
		Assert.False(WorldCamera.GetInstance().rain.isPlaying);

		// Floor 5 is a mountain floor in the world's floor list; with no minutes left, the loop
		// advances at most 200 single minutes until some weather starts, which must be snow.
		WorldFloorStore.GetInstance().floorCurrent = 5;
		time.weatherMinutesLeft = 0;
		for (int i = 0; i < 200 && time.currentWeather == WorldTime.WeatherState.None; i++) time.addMinutes(1);
		Assert.Equal(WorldTime.WeatherState.Snow, time.currentWeather);
		Assert.True(WorldCamera.GetInstance().snow.isPlaying);
	}

	[Fact]
	public void Exhaustion_stays_between_0_and_100_and_its_steps_set_the_modifiers() {
		WorldScene.Boot();
		WorldTime time = WorldTime.GetInstance();
		UIGaugeExhaust gauge = UIGame.Instance.topBar.gaugeExhaust;

		// Exhaustion starts full: 100 - 30 = 70, which shows the yellow gauge and no strength
		// penalty yet.
		time.updateExhaust(-30);
		Assert.Equal(70f, time.percentExhaust);
		Assert.Equal("jauge_yellow", gauge.gaugeExhaust.spriteName);
		Assert.Equal(0, time.getGlobalStrengthModifier());

		// Clamped at 0 however large the drop; at 0 the gauge is red, strength gets -2 and
		// accuracy 0.
		time.updateExhaust(-200);
		Assert.Equal(0f, time.percentExhaust);
		Assert.Equal("jauge_red", gauge.gaugeExhaust.spriteName);
		Assert.Equal(-2, time.getGlobalStrengthModifier());
		Assert.Equal(0, time.getGlobalAccuracyModifier());

		// 0 + 40 = 40 lightens the strength penalty to -1.
		time.updateExhaust(40);
		Assert.Equal(-1, time.getGlobalStrengthModifier());

		// Clamped at 100; at 100 the gauge is green and accuracy gets +5.
		time.updateExhaust(500);
		Assert.Equal(100f, time.percentExhaust);
		Assert.Equal("jauge_green", gauge.gaugeExhaust.spriteName);
		Assert.Equal(5, time.getGlobalAccuracyModifier());
	}

	[Fact]
	public void Job24_Next_floor_leaving_by_the_exit_lays_floor_2_and_loads_the_world() {
		Quest floor1 = WorldScene.NewGame(new QuestFloorBegin());
		EventExit exit = floor1.exit;
		Assert.Contains(exit, EventStore.GetInstance().events);

		// Clicking the exit's marker opens its event with two choices, leaving and not ready, in
		// that order.
		WorldMapUI.GetInstance().clickOnEvent(WorldMapUI.GetInstance().getInformationByEvent(exit));
		Assert.Equal(new[] { "story_choice_leave", "story_choice_notready" }, WorldScene.Choices().Select(b => b.label.text));
		WorldScene.Click("story_choice_leave");
		// The World level is loaded a second time, once for each floor; the test waits for the
		// second load.
		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Count(l => l == "World") == 2, 3f));

		WorldFloorStore store = WorldFloorStore.GetInstance();
		Assert.Equal(2, store.floorCurrent);
		Assert.Equal(2, Player.GetInstance().idCurrentFloor);
		// Floor 1 is kept in the visited list, and the guild state asks for a change of quest.
		Assert.Contains(store.floor1, store.floorVisited);
		Assert.Equal(GameConfig.QuestState.ChangeQuest, Singleton<GameConfig>.Instance.questState);
		Quest floor2 = store.currentQuest;
		Assert.IsType<QuestFloorCampaign>(floor2);
		HashSet<QuestPatternStep> linked = WorldScene.Linked(floor2, floor2.getStartPosStep());
		Assert.All(floor2.steps, s => Assert.Contains(s, linked));
		Assert.Contains(floor2.steps, s => s.hEvents.Any(e => e is EventCastleCampaign));
		Assert.Contains(floor2.steps, s => s.hEvents.Any(e => e is EventNecropolisVortexStart));
		Assert.Contains(floor2.getEndPosStep().hEvents, e => e is EventNPCLordWolf);

		// The first step on the new floor ends as on the first one.
		WorldScene.Generate();
		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus, 5f));
		Hero hero = WorldMap.GetInstance().hero;
		Vector3 start = hero.tileCoord;
		// The first active arrow on the new floor walks the hero off its start tile, as on floor
		// 1.
		WorldMapUI.GetInstance().prefabsUIArrowDirection.First(a => a.gameObject.activeSelf).onColliderClick();
		Assert.True(Host.RunUntil(() => WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus, 20f));
		Assert.NotEqual(start, hero.tileCoord);
		NoExceptions();
	}

	[Fact]
	public void Each_exit_leads_to_the_quest_of_the_next_floor_and_the_last_stays_on_the_castle() {
		WorldScene.Boot();
		WorldFloorStore store = WorldFloorStore.GetInstance();
		Quest quest = new QuestFloorBegin();
		// The quest each floor's exit leads to, by floor; floors 7 and 8 both lead to the final
		// castle quest.
		Type[] next = { typeof(QuestFloorCampaign), typeof(QuestFloorTown), typeof(QuestFloorTown2), typeof(QuestFloorMountain),
			typeof(QuestFloorMountain2), typeof(QuestFloorRuin), typeof(QuestFloorEnd), typeof(QuestFloorEnd) };
		for (int floor = 1; floor <= 8; floor++) {
			store.floorCurrent = floor;
			// nextMap holds the type's name as a string, so the expected type is compared through
			// ToString.
			Assert.Equal(next[floor - 1].ToString(), quest.getExitEvent().nextMap);
		}
		store.floorCurrent = 7;
		// On floor 7 the exit takes the ruin tileset.
		Assert.Equal(TilesetLibrary.TILESET.RUIN, quest.getExitEvent().tileset);
	}

	[Fact]
	public void Job26_World_map_overview_draws_the_floor_and_opens_from_its_button() {
		Quest quest = WorldScene.NewGame(new QuestFloorBegin());
		UIMap map = UIGame.Instance.mapWindow;

		// One map tile for each room, and no room is drawn twice.
		Assert.Equal(quest.steps.Count, map.tiles.Count);
		Assert.Equal(quest.steps.Count, map.tiles.Select(t => t.step).Distinct().Count());
		// The window holds two road pieces for each road a room lists.
		Assert.Equal(2 * quest.steps.Sum(s => s.roads.Count), map.roads.Count);
		Assert.Contains(map.icons, i => i.tile.step.isEndStep);
		Assert.Equal("ovale_mini_tile_floor_1", map.floor1.plot.spriteName);
		Assert.Equal("ovale_mini_tile_floor_boss", map.floor8.plot.spriteName);
		Assert.True(map.floor8.icon.gameObject.activeSelf);

		// A quest accepted on this floor leads to the next one: the first opening marks the exit room only.
		WorldFloorStore.GetInstance().addQuest(new EventCivilianGenericQuest1());
		UIGame.Instance.bottomBar.btnMap.OnClicked();
		Host.Frame();

		Assert.Equal(WorldMapState.State.MapOpen, WorldMapState.GetInstance().currentState);
		Assert.True(map.gameObject.activeSelf);
		Assert.Contains(UIWindowManager.WORLDUI_WINDOWS.MAP, Singleton<UIWindowManager>.Instance.windowsDisplayed);
		HexaTileset here = TilesetStore.GetInstance().getHexaTileset(WorldMap.GetInstance().hero.tileCoord, true);
		// The hero marker is placed at the window position of the tileset the hero stands on.
		Assert.Equal(map.getPosition(here.coords), map.hero.transform.localPosition);
		Assert.True(map.tiles.Single(t => t.step.isEndStep).gameObject.activeSelf);
		Assert.True(map.tiles.Single(t => t.iconQuest.gameObject.activeSelf).step.isEndStep);
		NoExceptions();
	}

	[Fact]
	public void Job29_Win_beating_the_duke_records_the_win_and_plays_the_ending() {
		// Starts directly on floor 8 with the final castle quest, whose castle event holds the
		// duke fight.
		WorldScene.NewGame(new QuestFloorEnd(), 8);
		EventEndCastle castle = EventStore.GetInstance().events.OfType<EventEndCastle>().Single();
		EventFightFinalDukeBoss duke = (EventFightFinalDukeBoss)castle.evtFight;
		GameSave save = Singleton<GameSave>.Instance;
		// A quest save is created first, so the test can check that the win removes that game's
		// folder.
		save.newQuest();
		string game = System.IO.Directory.GetParent(save.getPathQuest()).FullName;
		// Exactly nbDaysToSaveTheKing days still counts as in time; the next test uses one day
		// more.
		WorldTime.GetInstance().nbDays = WorldConfig.nbDaysToSaveTheKing;

		// Winning the fight records one WIN with floor 8 in the game stats, unlocks hard mode and
		// marks the castle visited.
		duke.actFight.endFightWin();
		Assert.True(Player.GetInstance().defeatFinalDuke);
		GameStats win = MetaGame.GetInstance().gameStats.Single();
		Assert.Equal(GameStats.STATUS.WIN, win.status);
		Assert.Equal(8, win.currentFloor);
		Assert.True(ProfileSettings.GetInstance().hardUnlocked);
		Assert.False(System.IO.Directory.Exists(game));
		Assert.True(castle.visited);
		Assert.Equal("event_boss_res1", UIGame.Instance.eventWindow.labelDescription.text);

		// Continuing the result text opens the end window with the second ending, which shows the
		// third picture and not the second.
		WorldScene.Click("story_choice_continue");
		UIEnd end = UIGame.Instance.endWindow;
		Assert.True(end.gameObject.activeSelf);
		Assert.Equal("story_ending2", end.dialogNarrator.label.text);
		Assert.True(Host.RunUntil(() => end.img3.gameObject.activeSelf, 3f));
		Assert.False(end.img2.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void A_late_win_ends_on_the_kings_fall() {
		WorldScene.Boot();
		// Boot has no camera and no map overlay, so EventWindow builds them with the windows.
		WorldScene.EventWindow();
		// The end window is switched on and one frame is run so its Start hides it, as a scene
		// load would do, before the ending opens it.
		UIGame.Instance.endWindow.gameObject.SetActive(true);
		Host.Frame();
		// One day past the limit; the duke's first option text is checked against a new fight
		// event.
		WorldTime.GetInstance().nbDays = WorldConfig.nbDaysToSaveTheKing + 1;
		Assert.Equal("event_boss_opt1", new EventFightFinalDukeBoss().txtOpt1());

		// Going straight to EndStart plays the first ending, which shows the second picture and
		// not the third.
		WorldMapState.GetInstance().changeState(WorldMapState.State.EndStart);

		UIEnd end = UIGame.Instance.endWindow;
		Assert.Equal("story_ending1", end.dialogNarrator.label.text);
		Assert.True(Host.RunUntil(() => end.img2.gameObject.activeSelf, 10f));
		Assert.False(end.img3.gameObject.activeSelf);
		NoExceptions();
	}

}

/// <summary>The objects the world code looks up by tag or through singletons, as plain GameObjects.</summary>
static class WorldScene
{
	/// <summary>Boot objects (Persistant, Player, ItemLibrary, PlatformLibrary with the engine its
	/// Start picks), UIGame with its bars, an EventStore, a new world and the player's new map.</summary>
	public static void Boot() {
		// The item library's object is switched on before the save objects are loaded.
		ItemLibrary.Instance.gameObject.SetActive(true);
		FirstScene.LoadSave();
		Tagged("EventStore").AddComponent<EventStore>();
		Bars();
		Platform();
		// A new world, the opening quest as current quest and a new map for the player; tests that
		// need another floor or quest overwrite these.
		WorldFloorStore.GetInstance().newWorld();
		WorldFloorStore.GetInstance().currentQuest = new QuestFloorBegin();
		Player.GetInstance().newMap();
	}

	/// <summary>A new game as the program runs it: boot to the menu level, the guild launches the
	/// quest (pattern, loading screen, "World" level), the World level's objects (built below,
	/// as the scene would hold them), then the generation steps NewQuest starts and their frames up
	/// to InitGame and the player's first focus. NewQuest itself is left out: its UIGame.preload
	/// wakes all fourteen windows, whose prefabs no test builds.</summary>
	public static Quest NewGame(Quest quest, int floor = 1, Action level = null) {
		// The real boot, then one more frame after the menu level is in.
		FirstScene.Load();
		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Contains("UIMenu"), 5f));
		Host.Frame();
		Bars();
		Platform();
		GuildState guild = Tagged("Guild").AddComponent<GuildState>();
		// The World level reaches the guild too (EventExit.nextFloor, WorldMap.goToFloor).
		UnityEngine.Object.DontDestroyOnLoad(guild.gameObject);
		// Whenever the host loads "World", these objects are built, then the test's own extra
		// objects if it passed any; a second load builds them again.
		Host.Scenes["World"] = () => { WorldLevel(); if (level != null) level(); };
		WorldFloorStore.GetInstance().newWorld();
		// The floor is set before launchQuest, which also receives it.
		WorldFloorStore.GetInstance().floorCurrent = floor;
		guild.launchQuest(quest, true, floor);
		// launchQuest leads to the World level load; the generation steps then run on the level
		// just built.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "World", 3f));
		Generate();
		return WorldFloorStore.GetInstance().currentQuest;
	}

	/// <summary>The generation steps of the loaded World level, up to InitGame and the player's first focus.</summary>
	public static void Generate() {
		// Step 1 of the generation, then three frames for the later steps to reach InitGame and
		// the player's first focus, which tests check right after NewGame.
		WorldMapState.GetInstance().newQuestStep1();
		Host.Frame();
		Host.Frame();
		Host.Frame();
	}

	/// <summary>The objects of the "World" level the generation and the event window use.</summary>
	static void WorldLevel() {
		// Each World load gets its own EventStore; Boot and NewGame make another for the menu
		// side.
		Tagged("EventStore").AddComponent<EventStore>();
		Tagged("WorldBattleMap");
		Camera();
		Stores();
		EventWindow();
		WorldMapUI mapUI = WorldMapUI.GetInstance();
		// The arrow prefab is set on the overlay before init.
		GameObject arrow = Host.MakePrefab(new GameObject("arrow"));
		arrow.AddComponent<tk2dSprite>();
		arrow.AddComponent<HexaArrowDirection>();
		mapUI.prefabUIArrowDirection = arrow;
		mapUI.init();
		// Active at load like the scene's windows: their Start hides them until they open.
		UIGame.Instance.mapWindow.gameObject.SetActive(true);
		UIGame.Instance.endWindow.gameObject.SetActive(true);
		// Reading the instance makes sure the platform library exists on this level; the text is
		// not used.
		Singleton<PlatformLibrary>.Instance.ToString();
	}

	/// <summary>UIGame with the bottom bar (gold, day, clock) and the top bar (king, exhaust gauge).</summary>
	public static void Bars() {
		// The touch options window, made a prefab, then its UIWidget and UIWindowOptions, with
		// both sliders wired.
		GameObject options = new GameObject("options");
		GameObject volume = Child(options, "volume");
		GameObject sound = Child(options, "sound");
		Host.MakePrefab(options);
		options.AddComponent<UIWidget>();
		UIWindowOptions window = options.AddComponent<UIWindowOptions>();
		window.volumeSlider = volume.AddComponent<UISlider>();
		window.soundFXSlider = sound.AddComponent<UISlider>();
		Singleton<AssetUIStore>.Instance.prefabWindowOptionTouch = options;
		// UIGame with only the parts the bars and the exhaust gauge need; EventWindow adds the
		// windows later.
		UIGame ui = new GameObject("UIGame").AddComponent<UIGame>();
		ui.containerOptions = Child(ui.gameObject, "options");
		ui.overlayDLCBuy = Child(ui.gameObject, "overlay");
		ui.bottomBar = Child(ui.gameObject, "bottom").AddComponent<UIBottomBar>();
		ui.bottomBar.gold = Child(ui.bottomBar.gameObject, "gold").AddComponent<UILabel>();
		ui.bottomBar.day = Child(ui.bottomBar.gameObject, "day").AddComponent<UILabel>();
		ui.bottomBar.needle = Child(ui.bottomBar.gameObject, "needle");
		ui.topBar = Child(ui.gameObject, "top").AddComponent<UITopBar>();
		ui.topBar.dialogKing = Child(ui.topBar.gameObject, "king").AddComponent<UIDialogKing>();
		ui.topBar.dialogKing.txtKing = Child(ui.topBar.dialogKing.gameObject, "text").AddComponent<UILabel>();
		UIGaugeExhaust gauge = Child(ui.topBar.gameObject, "exhaust").AddComponent<UIGaugeExhaust>();
		gauge.gaugeExhaust = Child(gauge.gameObject, "gauge").AddComponent<UISprite>();
		gauge.description = Child(gauge.gameObject, "description").AddComponent<UILabel>();
		gauge.modifier = Child(gauge.gameObject, "modifier").AddComponent<UILabel>();
		ui.topBar.gaugeExhaust = gauge;
		BattleUI battle = new GameObject("BattleUI").AddComponent<BattleUI>();
		battle.battlePanel = Child(battle.gameObject, "panel").AddComponent<UIWidget>();
		GameObject action = Child(battle.gameObject, "action");
		// The action panel is switched off before UIAction is added, so the component's Awake
		// waits until the panel is switched on.
		action.SetActive(false);
		battle.uiAction = action.AddComponent<UIAction>();
		battle.uiAction.containerEnemies = Child(action, "enemies").AddComponent<UISprite>();
	}

	/// <summary>PlatformLibrary picks its store engine in Start.</summary>
	public static void Platform() {
		Singleton<PlatformLibrary>.Instance.ToString();
		Host.Frame();
	}

	/// <summary>The world camera (night renderers, rain, snow) and the map manager with its hero.</summary>
	public static void Camera() {
		GameObject camera = Tagged("HexaCamera");
		// Switched off while its components are added and wired, so their Awake runs with every
		// field set when the object is switched on.
		camera.SetActive(false);
		camera.AddComponent<tk2dCamera>();
		camera.AddComponent<UnityEngine.Camera>();
		camera.AddComponent<CameraRenderNightMobile>().bgWhite = Child(camera, "white").AddComponent<tk2dSprite>();
		camera.AddComponent<CameraRenderNightPC>();
		WorldCamera world = camera.AddComponent<WorldCamera>();
		world.bgBlack = Child(camera, "black").AddComponent<tk2dTiledSprite>();
		world.rain = Child(camera, "rain").AddComponent<ParticleSystem>();
		world.snow = Child(camera, "snow").AddComponent<ParticleSystem>();
		world.fallingLeaves = Child(camera, "leaves");
		camera.SetActive(true);
		Tagged("WorldContainer").AddComponent<WorldContainer>();
		// The hero prefab is wired, then handed to the event library, from which the map manager
		// spawns the hero.
		GameObject heroRoot = new GameObject("hero");
		GameObject bulle = Child(heroRoot, "bulle");
		Host.MakePrefab(heroRoot);
		Hero hero = heroRoot.AddComponent<Hero>();
		hero.bulle = bulle.AddComponent<tk2dSprite>();
		Tagged("EventLibrary").AddComponent<EventLibrary>().heroPrefab = heroRoot;
		GameObject manager = Tagged("ManagerWorldMap");
		// Its Start boots the floor through WorldMapState NewQuest, which needs every window of
		// the UIGame scene: the tests call the generation steps themselves.
		manager.AddComponent<WorldMap>().enabled = false;
		manager.AddComponent<WorldMapState>();
	}

	/// <summary>TileStore (tile, road, socle, bag and collider prefabs), TilesetStore, a tile library
	/// whose every tileset holds one tile prefab, building and NPC prefabs, the map overlay
	/// (WorldMapUI, WorldMapQuest) and HeroStore.</summary>
	public static void Stores() {
		// TileStore with its road, socle, bag and collider prefabs; the collider prefab carries a
		// BoxCollider.
		TileStore store = Tagged("TileStore").AddComponent<TileStore>();
		store.road = Prefab<tk2dSprite>("road").gameObject;
		store.socle = Prefab<tk2dSprite>("socle").gameObject;
		store.bag = Prefab<tk2dSprite>("bag").gameObject;
		store.hcollider = Prefab<HexaCollider>("collider").gameObject;
		store.hcollider.AddComponent<BoxCollider>();
		store.hColliderBattle = Host.MakePrefab(new GameObject("battlecollider"));
		Tagged("TilesetStore").AddComponent<TilesetStore>();
		GameObject ground = SpritePrefab("ground-test");
		GameObject road = SpritePrefab("road-test");
		GameObject tiles = Tagged("TilesetLibrary");
		// Switched off while every TilesetConfig subclass in the game's assembly is added and
		// given one ground tile and one road, so the library's Awake sees every tileset filled.
		tiles.SetActive(false);
		tiles.AddComponent<TilesetLibrary>();
		foreach (Type type in typeof(TilesetConfig).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(TilesetConfig)))) {
			TilesetConfig config = (TilesetConfig)tiles.AddComponent(type);
			config.tilesGeneric.Add(ground);
			config.tilesGraphics.Add(ground);
			config.road = road;
		}
		tiles.SetActive(true);
		GameObject building = SpritePrefab("building-test");
		EventLibrary library = EventLibrary.GetInstance();
		// Each GameObject field of the event library that is still null gets the building prefab;
		// fields already set, such as the hero prefab from Camera, are kept.
		foreach (System.Reflection.FieldInfo f in typeof(EventLibrary).GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(library) == null) f.SetValue(library, building);
		GameObject ui = Tagged("WorldMapUI");
		WorldMapUI mapUI = ui.AddComponent<WorldMapUI>();
		WorldMapQuest quests = ui.AddComponent<WorldMapQuest>();
		// The quest indicator prefab for the overlay: arrow and icon children, wired after
		// MakePrefab.
		GameObject indicator = new GameObject("indicator");
		GameObject pointer = Child(indicator, "arrow");
		GameObject icon = Child(indicator, "icon");
		Host.MakePrefab(indicator);
		HexaQuestIndicator hIndicator = indicator.AddComponent<HexaQuestIndicator>();
		hIndicator.arrow = pointer;
		hIndicator.iconIndicator = icon.AddComponent<tk2dSprite>();
		quests.prefabUIQuestIndicator = indicator;
		mapUI.prefabUIBackground = Host.MakePrefab(new GameObject("background"));
		// The information prefab, with its text background and label, shown over each event on the
		// map.
		GameObject info = new GameObject("information");
		GameObject bg = Child(info, "bg");
		GameObject label = Child(info, "label");
		Host.MakePrefab(info);
		HexaInformation hInfo = info.AddComponent<HexaInformation>();
		hInfo.textBG = bg.AddComponent<tk2dSlicedSprite>();
		hInfo.textLabel = label.AddComponent<tk2dTextMesh>();
		mapUI.prefabUIInformation = info;
		Tagged("HeroStore").AddComponent<HeroStore>();
	}

	/// <summary>The UIGame scene as far as the event window needs it: the event window (choice
	/// buttons, loot and effect blocks), the other windows present and hidden, the bar buttons,
	/// the click catcher, the notification panel and the map overlay; with the world camera and the
	/// map manager.</summary>
	public static UIEvent EventWindow() {
		// Builds the camera and the overlay only when missing: after Boot both are missing, while
		// in the World level Camera and Stores have already made them.
		if (GameObject.FindGameObjectWithTag("HexaCamera") == null) Camera();
		if (GameObject.FindGameObjectWithTag("WorldMapUI") == null) {
			GameObject overlay = Tagged("WorldMapUI");
			overlay.AddComponent<WorldMapUI>();
			overlay.AddComponent<WorldMapQuest>();
		}
		UIGame ui = UIGame.Instance;
		// Each window is a child of UIGame, switched off before its component is added, so its
		// Awake waits until it is shown.
		ui.introWindow = Hidden<UIIntro>(ui, "intro");
		ui.endWindow = EndWindow(ui);
		ui.gameoverWindow = Hidden<UIGameover>(ui, "gameover");
		ui.hireWindow = Hidden<UIHire>(ui, "hire");
		ui.teamWindow = Hidden<UITeam>(ui, "team");
		ui.levelUpWindow = Hidden<UILevelUp>(ui, "levelup");
		ui.inventoryWindow = Hidden<UIInventory>(ui, "inventory");
		ui.mapWindow = MapWindow(ui);
		ui.restWindow = Hidden<UIRest>(ui, "rest");
		ui.merchantWindow = Hidden<UIMerchant>(ui, "merchant");
		ui.blacksmithWindow = Hidden<UIBlacksmith>(ui, "blacksmith");
		ui.ncpQuestWindow = Hidden<UINCPQuest>(ui, "ncpquest");
		ui.ncpQuestEndWindow = Hidden<UINCPQuestEnd>(ui, "ncpquestend");
		ui.autoClose = Child(ui.gameObject, "autoclose").AddComponent<UIAutoClose>();
		ui.transactions = Hidden<UITransactions>(ui, "transactions");
		ui.bottomBar.btnMap = Btn<BtnMap>(ui.bottomBar.gameObject, "map");
		((BtnMap)ui.bottomBar.btnMap).iconQuest = Child(ui.bottomBar.btnMap.gameObject, "quest");
		ui.bottomBar.btnTeam = Btn<BtnTeam>(ui.bottomBar.gameObject, "team");
		ui.bottomBar.dayNotificationContainer = Child(ui.bottomBar.gameObject, "daynotification");
		ui.topBar.btnSaveAndQuit = Btn<BtnSaveAndQuit>(ui.topBar.gameObject, "savequit");
		ui.topBar.battleTuto = Child(ui.topBar.gameObject, "battletuto").AddComponent<UITutoBattle>();
		GameObject notification = new GameObject("notification");
		// Switched off while its sprite and label are wired, then switched on so its Awake sees
		// them.
		notification.SetActive(false);
		UINotification notices = notification.AddComponent<UINotification>();
		notices.background = Child(notification, "background").AddComponent<UISprite>();
		notices.label = Child(notification, "label").AddComponent<UILabel>();
		notification.SetActive(true);

		GameObject window = Child(ui.gameObject, "event");
		// The event window stays off while every part is wired; it is switched on at the end.
		window.SetActive(false);
		Child(window, "content");
		UIEvent evt = window.AddComponent<UIEvent>();
		evt.window = UIWindowManager.WORLDUI_WINDOWS.EVENT;
		window.AddComponent<UIWidget>();
		evt.portrait = Child(window, "portrait").AddComponent<UISprite>();
		evt.labelTitle = Child(window, "title").AddComponent<UILabel>();
		evt.labelDescription = Child(window, "description").AddComponent<UILabel>();
		evt.container = Child(window, "container");
		evt.container.AddComponent<UIWidget>();
		evt.restPancarte = Child(window, "rest");
		evt.btnChoiceMarker = Child(window, "marker");
		evt.btnChoiceContainer = Child(window, "choices");
		evt.btnChoiceContainer.AddComponent<UIWidget>();
		evt.evtLoot = Child(window, "loot").AddComponent<UIEventLoot>();
		evt.evtLoot.gameObject.AddComponent<UIWidget>();
		evt.evtLoot.container = Child(evt.evtLoot.gameObject, "container");
		evt.evtLoot.itemsContainer = Child(evt.evtLoot.gameObject, "items");
		evt.evtLoot.chest = Child(evt.evtLoot.gameObject, "chest").AddComponent<UISprite>();
		// The item description prefab, registered with AssetUIStore.
		GameObject description = new GameObject("description");
		GameObject[] texts = new[] { Child(description, "name"), Child(description, "text") };
		Host.MakePrefab(description);
		UIItemDescription itemDescription = description.AddComponent<UIItemDescription>();
		itemDescription.txtName = texts[0].AddComponent<UILabel>();
		itemDescription.txtDescription = texts[1].AddComponent<UILabel>();
		Singleton<AssetUIStore>.Instance.prefabItemDescription = description;
		// Five loot slots, made in the scene rather than as prefabs.
		for (int i = 0; i < 5; i++) evt.evtLoot.items.Add(ItemSlot(Child(evt.evtLoot.itemsContainer, "slot" + i), false));
		evt.evtEffect = Child(window, "effect").AddComponent<UIEventEffect>();
		evt.evtEffect.gameObject.AddComponent<UIWidget>();
		evt.evtEffect.container = Child(evt.evtEffect.gameObject, "container");
		evt.evtEffect.txtEffects = Child(evt.evtEffect.gameObject, "text").AddComponent<UILabel>();
		// The choice button prefab; the event window copies it for each choice.
		GameObject choice = new GameObject("choice");
		GameObject[] parts = new[] { "label", "bg", "fill", "unit", "portrait" }.Select(n => Child(choice, n)).ToArray();
		Host.MakePrefab(choice);
		choice.AddComponent<UIButton>();
		choice.AddComponent<BoxCollider>();
		UIEventBtn btn = choice.AddComponent<UIEventBtn>();
		btn.label = parts[0].AddComponent<UILabel>();
		btn.bg = parts[1].AddComponent<UISprite>();
		btn.fillAction = parts[2].AddComponent<UISprite>();
		btn.unitContainer = parts[3];
		btn.portrait = parts[4].AddComponent<UISprite>();
		evt.btnChoice = choice;
		// The prefab for the required item slot.
		evt.prefabItemRequired = ItemSlot(new GameObject("required"), true).gameObject;
		ui.eventWindow = evt;
		// Active at scene load, as in the scene: Awake makes the choice buttons, the next frame's
		// Start hides the window until an event shows it.
		window.SetActive(true);
		return evt;
	}

	/// <summary>The ending window: overlay, pictures and the narrator's typed text.</summary>
	static UIEnd EndWindow(UIGame ui) {
		// Made hidden like the other windows; its content, overlay, three pictures and a narrator
		// whose label types its text.
		UIEnd end = Hidden<UIEnd>(ui, "end");
		end.window = UIWindowManager.WORLDUI_WINDOWS.END;
		Child(end.gameObject, "content");
		end.overlay = Child(end.gameObject, "overlay").AddComponent<UISprite>();
		end.imgContainer = Child(end.gameObject, "pictures");
		end.imgContainer.AddComponent<UIWidget>();
		end.img1 = Child(end.imgContainer, "img1").AddComponent<UISprite>();
		end.img2 = Child(end.imgContainer, "img2").AddComponent<UISprite>();
		end.img3 = Child(end.imgContainer, "img3").AddComponent<UISprite>();
		end.dialogNarrator = Child(end.gameObject, "narrator").AddComponent<UIDialog>();
		end.dialogNarrator.label = Child(end.dialogNarrator.gameObject, "label").AddComponent<UILabel>();
		end.dialogNarrator.label.gameObject.AddComponent<TypewriterEffect>();
		return end;
	}

	/// <summary>The world map window: floor labels, the floor strip, and tile, road and icon prefabs.</summary>
	static UIMap MapWindow(UIGame ui) {
		UIMap map = Hidden<UIMap>(ui, "map");
		map.window = UIWindowManager.WORLDUI_WINDOWS.MAP;
		map.container = Child(map.gameObject, "container");
		map.floor = Child(map.gameObject, "floor").AddComponent<UILabel>();
		map.floorworld = Child(map.gameObject, "floorworld").AddComponent<UILabel>();
		map.heroArea = Child(map.gameObject, "heroarea").AddComponent<UISprite>();
		// Nine strips: eight floors and the necropolis, each a plot with an icon and a quest icon.
		UIMapStep[] steps = new UIMapStep[9];
		for (int i = 0; i < steps.Length; i++) {
			steps[i] = Child(Child(map.gameObject, "step" + i), "plot").AddComponent<UIMapStep>();
			steps[i].plot = steps[i].gameObject.AddComponent<UISprite>();
			steps[i].icon = Child(steps[i].gameObject, "icon").AddComponent<UISprite>();
			steps[i].iconQuest = Child(steps[i].gameObject, "quest").AddComponent<UISprite>();
		}
		map.floor1 = steps[0]; map.floor2 = steps[1]; map.floor3 = steps[2]; map.floor4 = steps[3]; map.floor5 = steps[4];
		map.floor6 = steps[5]; map.floor7 = steps[6]; map.floor8 = steps[7]; map.floorNecropolis = steps[8];
		// The tile prefab holds containers for roads and icons, a quest icon and the tile sprite.
		GameObject tile = new GameObject("maptile");
		GameObject[] parts = new[] { "roads", "icons", "quest", "tile" }.Select(n => Child(tile, n)).ToArray();
		Host.MakePrefab(tile);
		UIMapTile mapTile = tile.AddComponent<UIMapTile>();
		mapTile.contianerRoads = parts[0];
		mapTile.containerIcons = parts[1];
		mapTile.iconQuest = parts[2].AddComponent<UISprite>();
		mapTile.tile = parts[3].AddComponent<UISprite>();
		map.prefabTile = tile;
		// The road sprite is added after the prefab is made, on the same object.
		UIMapRoad road = Prefab<UIMapRoad>("maproad");
		road.road = road.gameObject.AddComponent<UISprite>();
		map.prefabRoad = road.gameObject;
		GameObject icon = new GameObject("mapicon");
		GameObject iconSprite = Child(icon, "icon");
		Host.MakePrefab(icon);
		icon.AddComponent<UIMapIcon>().icon = iconSprite.AddComponent<UISprite>();
		map.prefabIcon = icon;
		return map;
	}

	/// <summary>An item slot (icon, quantity, durability) on go, wired before its Awake, or made a
	/// prefab.</summary>
	static UIItem ItemSlot(GameObject go, bool prefab) {
		// The three children are made before the object is made a prefab or switched off.
		GameObject[] parts = new[] { "icon", "qty", "durability" }.Select(n => Child(go, n)).ToArray();
		// A prefab is wired as it is; a scene slot is switched off while its components are added
		// and switched on again, so its Awake sees icon, qty and durability.
		if (prefab) Host.MakePrefab(go); else go.SetActive(false);
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		UIItem slot = go.AddComponent<UIItem>();
		slot.icon = parts[0].AddComponent<UISprite>();
		slot.qty = parts[1].AddComponent<UILabel>();
		slot.durability = parts[2].AddComponent<UILabel>();
		if (!prefab) go.SetActive(true);
		return slot;
	}

	/// <summary>The visible choice buttons of the event window, top to bottom.</summary>
	public static List<UIEventBtn> Choices() {
		// Only active buttons count, so buttons the window has hidden are left out.
		return UIGame.Instance.eventWindow.btnsChoice.Where(b => b.gameObject.activeSelf).ToList();
	}

	/// <summary>Clicks the choice with that text: the button takes the click, then runs it two
	/// frames later.</summary>
	public static void Click(string text) {
		// First throws when no visible choice has that text, which fails the test at the click.
		UIEventBtn btn = Choices().First(b => b.label.text == text);
		btn.OnClicked();
		// The button acts two frames after the click, so both frames are run before returning.
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// The window's object is switched off before the component is added, so the component waits
	/// for the window to be shown.
	/// </summary>
	static T Hidden<T>(UIGame ui, string name) where T : Component {
		GameObject go = Child(ui.gameObject, name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Switched off while sprite, button, collider and the button script are added, then switched
	/// on so the script's Awake finds them all.
	/// </summary>
	public static T Btn<T>(GameObject parent, string name) where T : Component {
		GameObject go = Child(parent, name);
		go.SetActive(false);
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		go.AddComponent<BoxCollider>();
		T btn = go.AddComponent<T>();
		go.SetActive(true);
		return btn;
	}

	/// <summary>
	/// A sprite prefab with ground, deco, ui and fx children, used for tiles, roads and buildings.
	/// </summary>
	static GameObject SpritePrefab(string name) {
		GameObject root = new GameObject(name);
		foreach (string part in new[] { "ground", "deco", "ui", "fx" }) Child(root, part);
		Host.MakePrefab(root);
		root.AddComponent<HexaSprite>();
		return root;
	}

	/// <summary>
	/// A prefab holding one new component of type T.
	/// </summary>
	static T Prefab<T>(string name) where T : Component {
		GameObject go = Host.MakePrefab(new GameObject(name));
		return go.AddComponent<T>();
	}

	/// <summary>Every step linked to start by roads, either way round.</summary>
	public static HashSet<QuestPatternStep> Linked(Quest quest, QuestPatternStep start) {
		// Breadth-first search: a road counts when either room lists the other, e.g. if A lists B
		// and B lists nothing, starting at B still reaches A.
		HashSet<QuestPatternStep> seen = new HashSet<QuestPatternStep> { start };
		Queue<QuestPatternStep> next = new Queue<QuestPatternStep>(seen);
		while (next.Count > 0) {
			QuestPatternStep step = next.Dequeue();
			foreach (QuestPatternStep other in quest.steps)
				if ((step.roads.Contains(other) || other.roads.Contains(step)) && seen.Add(other)) next.Enqueue(other);
		}
		return seen;
	}

	public static HexaTileset Tileset(QuestPatternStep step) {
		return TilesetStore.GetInstance().getHexaTilesetByQuestStep(step);
	}

	/// <summary>
	/// One position for each direction of the enum, off the map too; callers drop coordinates they
	/// cannot use.
	/// </summary>
	public static IEnumerable<Vector3> Neighbours(Vector3 tile) {
		foreach (HexaTool.neighboorPos dir in Enum.GetValues(typeof(HexaTool.neighboorPos)))
			yield return HexaTool.getNeighboorPos(dir, tile);
	}

	/// <summary>Every tile reached from start along painted road links.</summary>
	public static HashSet<Vector3> Road(Vector3 start) {
		// Breadth-first over tiles, following only the directions each tile lists in
		// roadNeighboors; the set includes start.
		HashSet<Vector3> seen = new HashSet<Vector3> { start };
		Queue<Vector3> next = new Queue<Vector3>(seen);
		while (next.Count > 0) {
			HexaTile tile = TileStore.GetInstance().getHexaTileByCoords(next.Dequeue());
			foreach (HexaTool.neighboorPos dir in tile.roadNeighboors) {
				Vector3 pos = HexaTool.getNeighboorPos(dir, tile.position);
				if (seen.Add(pos)) next.Enqueue(pos);
			}
		}
		return seen;
	}
}
