using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 38 (save and load through GameSave and the serializer replacement) and the rules it rests on.</summary>
public class SaveTests : GameTest
{
	public override void Dispose() {
		GameSave.idCurrentFloor = 0;
		base.Dispose();
	}

	[Fact]
	public void Job38_Save_and_load_brings_the_profile_and_the_player_back() {
		GameSave save = Boot();
		FillProfileAndPlayer();
		int[] drawnBeforeSave = Draws(Player.GetInstance().rngMiss, 10);
		save.game.Add(Tagged("HeroStore"));
		save.saveGame();

		Host.Reset();
		save = Boot();
		bool loaded = false;
		save.loadPersistant(delegate() { save.loadPlayer(delegate() { loaded = true; }); });

		Assert.True(loaded);
		AssertProfileAndPlayerCameBack();
		// The miss bag resumes its cycle: the 90 draws left never repeat one drawn before the save.
		int[] rest = Draws(Player.GetInstance().rngMiss, 90);
		Assert.Equal(90, new HashSet<int>(rest).Count);
		Assert.Empty(new HashSet<int>(rest).Intersect(drawnBeforeSave));
	}

	[Fact]
	public void Job38_Start_loads_the_saved_profile_and_player_before_the_menu() {
		GameSave save = Boot();
		FillProfileAndPlayer();
		save.game.Add(Tagged("HeroStore"));
		save.saveGame();

		Host.Reset();
		FirstScene.Load();

		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Contains("UIMenu"), 10f));
		AssertProfileAndPlayerCameBack();
		NoExceptions();
	}

	[Fact]
	public void Job38_A_corrupt_player_save_deletes_the_game_folder_and_keeps_the_profile() {
		GameSave save = Boot();
		save.savePersistant();
		File.WriteAllText(save.getPathPlayer() + "/Player.txt", "{\"format\": \"LevelSerializer\", \"version\": 1, \"root\": 7");
		File.WriteAllText(save.getPathQuest() + "/HeroStore.txt", "quest");
		Assert.True(save.hasGame());

		save.loadPlayer(null);

		Assert.False(Directory.Exists(GamePath()));
		Assert.True(save.hasPersistant());
		Assert.Contains(Host.Log, line => line.Contains("Save corrupted"));
	}

	[Fact]
	public void Job38_hasGame_needs_the_player_file_and_deleteGame_removes_it() {
		GameSave save = Boot();
		GameSave.idCurrentFloor = 2;
		Assert.False(save.hasGame());

		save.newQuest();
		Assert.False(save.hasGame());
		Assert.Equal(2, Player.GetInstance().idCurrentFloor);
		Assert.True(Directory.Exists(GamePath() + "/quest2"));

		save.game.Add(Tagged("HeroStore"));
		save.saveGame();
		Assert.True(save.hasGame());
		Assert.True(File.Exists(GamePath() + "/quest2/HeroStore.txt"));

		save.deleteGame();
		Assert.False(save.hasGame());
		Assert.False(File.Exists(GamePath() + "/quest2/HeroStore.txt"));
		Assert.True(save.hasPersistant());
	}

	[Fact]
	public void Job38_load_calls_back_at_once_without_files_and_after_loading_with_them() {
		GameSave save = Boot();
		Player.GetInstance().idCurrentFloor = 4;
		GameObject quest = Tagged("HeroStore");
		HeroStore hero = quest.AddComponent<HeroStore>();
		save.game.Add(quest);
		int calls = 0;

		Assert.False(save.load(delegate() { calls++; }));
		Assert.Equal(1, calls);
		Assert.Equal(4, GameSave.idCurrentFloor);

		hero.tileCoord = new Vector3(5f, 9f, 0f);
		hero.visitedTiles = new bool[35, 50];
		hero.visitedTiles[5, 9] = true;
		save.saveGame();
		Assert.True(File.Exists(GamePath() + "/quest4/HeroStore.txt"));
		hero.tileCoord = Vector3.zero;
		hero.visitedTiles = null;

		Assert.True(save.load(delegate() { calls++; }));
		Assert.Equal(2, calls);
		Assert.Equal(new Vector3(5f, 9f, 0f), hero.tileCoord);
		Assert.True(hero.visitedTiles[5, 9]);
		Assert.False(hero.visitedTiles[9, 5]);
	}

	[Fact]
	public void Job38_A_profile_without_settings_gets_them_once_and_saves_them() {
		GameSave save = Boot();
		GameObject persistant = GameObject.FindGameObjectWithTag("Persistant");
		Assert.Null(persistant.GetComponent<ProfileSettings>());

		GameConfig.setVolume(0.4f);
		GameConfig.setSoundFX(0.6f);
		Assert.Single(persistant.GetComponents<ProfileSettings>());
		save.savePersistant();

		Host.Reset();
		save = Boot();
		save.loadPersistant(null);
		Assert.Equal(0.4f, GameConfig.getVolume());
		Assert.Equal(0.6f, GameConfig.getSoundFX());
		Assert.Single(GameObject.FindGameObjectWithTag("Persistant").GetComponents<ProfileSettings>());
	}

	[Fact]
	public void Job38_Map_save_and_load_brings_tile_positions_back_through_their_text() {
		GameSave save = Boot();
		GameObject tiles = Tagged("TileStore");
		tiles.AddComponent<TileStore>().initStuff();
		HexaTile tile = new HexaTile(new Vector3(12f, 7f, 0f));
		tile.tileID = "land_1";
		tile.parent = new Vector3(3f, -2f, 0f);
		tile.parentTile = new Vector3(11f, 6f, 0f);
		tile.childrenTiles = new List<Vector3> { new Vector3(13f, 7f, 0f), new Vector3(12f, 8f, 0f) };
		TileStore.GetInstance().hTiles[12, 7] = tile;
		GameObject tilesets = Tagged("TilesetStore");
		HexaTileset tileset = new HexaTileset { startPos = new Vector3(12.5f, 7f, 0f), offset = new Vector3(431f, 77f, 0f) };
		tileset.tileCoords.Add(new Vector3(12f, 7f, 0f));
		tilesets.AddComponent<TilesetStore>().tilesets.Add(tileset);
		save.map.Add(tiles);
		save.map.Add(tilesets);
		save.saveMap();

		Object.DestroyImmediate(tiles);
		Object.DestroyImmediate(tilesets);
		save.map.Clear();
		save.map.Add(Tagged("TileStore"));
		save.map.Add(Tagged("TilesetStore"));
		bool loaded = false;
		Assert.True(save.load(delegate() { loaded = true; }));

		Assert.True(loaded);
		HexaTile back = TileStore.GetInstance().hTiles[12, 7];
		Assert.Equal(new Vector3(3f, -2f, 0f), back.parent);
		Assert.Equal(new Vector3(11f, 6f, 0f), back.parentTile);
		Assert.Equal(tile.childrenTiles, back.childrenTiles);
		HexaTileset backSet = TilesetStore.GetInstance().tilesets[0];
		Assert.Equal(new Vector3(12.5f, 7f, 0f), backSet.startPos);
		Assert.Equal(new Vector3(431f, 77f, 0f), backSet.offset);
		Assert.Equal(new[] { new Vector3(12f, 7f, 0f) }, backSet.tileCoords);
	}

	[Fact]
	public void Job12_New_world_draws_the_special_npc_through_the_seed() {
		Boot();
		WorldFloorStore store = WorldFloorStore.GetInstance();
		HashSet<WorldFloorStore.NPC_SPECIAL> seen = new HashSet<WorldFloorStore.NPC_SPECIAL>();
		for (int seed = 1; seed <= 12; seed++) {
			RandomConfig.seed = seed;
			store.newWorld();
			WorldFloorStore.NPC_SPECIAL first = store.npcSpecial;
			string flags = SpecialFlags(store);
			RandomConfig.seed = seed;
			store.newWorld();
			Assert.Equal(first, store.npcSpecial);
			Assert.Equal(flags, SpecialFlags(store));
			seen.Add(first);
		}
		Assert.True(seen.Count > 1);
	}

	[Fact]
	public void Job21_Tavern_choice_of_mercenaries_is_shuffled_through_the_seed() {
		Boot();
		WorldFloorStore.GetInstance().newWorld();
		Army army = Army.GetInstance();
		army.hire(BattleConfig.UnitType.SpearMan, 0, 1, true);
		HashSet<string> orders = new HashSet<string>();
		for (int seed = 1; seed <= 5; seed++) {
			RandomConfig.seed = seed;
			List<BattleConfig.UnitType> first = army.getAllAvailableUnitType();
			RandomConfig.seed = seed;
			Assert.Equal(first, army.getAllAvailableUnitType());
			Assert.Equal(army.getAllAvailableUnitType(false).Count, first.Count);
			Assert.DoesNotContain(BattleConfig.UnitType.SpearMan, first);
			Assert.Equal(new HashSet<BattleConfig.UnitType>(army.getAllAvailableUnitType(false)), new HashSet<BattleConfig.UnitType>(first));
			orders.Add(string.Join(",", first));
		}
		Assert.True(orders.Count > 1);
	}

	// ---- helpers ----

	static GameSave Boot() {
		FirstScene.Load();
		ItemLibrary.Instance.gameObject.SetActive(true);
		Singleton<PlatformLibrary>.Instance.Start();
		GameObject ui = new GameObject("UIGame");
		UIGame game = ui.AddComponent<UIGame>();
		game.bottomBar = Child(ui, "BottomBar").AddComponent<UIBottomBar>();
		game.bottomBar.gold = Child(game.bottomBar.gameObject, "Gold").AddComponent<UILabel>();
		GameSave save = Singleton<GameSave>.Instance;
		save.init();
		Singleton<GameConfig>.Instance.createProfile();
		return save;
	}

	static string GamePath() {
		return Singleton<GameConfig>.Instance.getProfilePath() + "/game";
	}

	static int[] Draws(ShuffleBag<int> bag, int count) {
		int[] values = new int[count];
		for (int i = 0; i < count; i++) values[i] = bag.Next();
		return values;
	}

	static string SpecialFlags(WorldFloorStore store) {
		string flags = "";
		foreach (WorldFloor floor in store.getFloors())
			flags += floor.hasJester + "/" + floor.hasBankerBegin + "/" + floor.hasBountyHunter + "/" + floor.hasMenestrel + ";";
		return flags;
	}

	static void FillProfileAndPlayer() {
		MetaGame meta = MetaGame.GetInstance();
		meta.hasHeroB = true;
		meta.nbGame = 3;
		meta.heroStat.level = 4;
		meta.nbKillByType[BattleConfig.UnitType.SpearMan] = 7;
		meta.gameStats.Add(new GameStats { nbDay = 9, status = GameStats.STATUS.WIN });
		ProfileSettings.GetInstance().soundMusic = 0.25f;
		ProfileSettings.GetInstance().addAch("ACH_THE_TEAM");

		Player.GetInstance().newMap();
		Player.GetInstance().currentDifficulty = GameConfig.Difficulty.Hard;
		Player.GetInstance().idCurrentFloor = 3;
		Army.GetInstance().hire(BattleConfig.UnitType.Archer, 1, 2, true);
		Army.GetInstance().units[0].XP += 5;
		Bag.GetInventory().add(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 2));
		Bag.GetInventory().gainGold(40);
		WorldFloorStore.GetInstance().newWorld();
		WorldFloorStore.GetInstance().floorCurrent = 3;
		WorldFloorStore.GetInstance().npcSpecial = WorldFloorStore.NPC_SPECIAL.Banker;
		WorldTime.GetInstance().currentTime = 610;
		WorldTime.GetInstance().nbDays = 4;
		WorldTime.GetInstance().currentWeather = WorldTime.WeatherState.Rain;
	}

	static void AssertProfileAndPlayerCameBack() {
		MetaGame meta = MetaGame.GetInstance();
		Assert.True(meta.hasHeroB);
		Assert.Equal(3, meta.nbGame);
		Assert.Equal(4, meta.heroStat.level);
		Assert.Equal(7, meta.nbKillByType[BattleConfig.UnitType.SpearMan]);
		Assert.Equal(9, Assert.Single(meta.gameStats).nbDay);
		Assert.Equal(0.25f, ProfileSettings.GetInstance().soundMusic);
		Assert.True(ProfileSettings.GetInstance().isAchUnlocked("ACH_THE_TEAM"));

		Assert.Equal(GameConfig.Difficulty.Hard, Player.GetInstance().currentDifficulty);
		Assert.Equal(3, Player.GetInstance().idCurrentFloor);
		Unit archer = Assert.Single(Army.GetInstance().units);
		Assert.Equal(BattleConfig.UnitType.Archer, archer.type);
		Assert.Equal(2, archer.level);
		Assert.Equal(2, Bag.GetInventory().get(ItemLibrary.ITEM.POTION_HEAL, 1).quantity);
		Assert.Equal(45, Bag.GetInventory().gold.quantity);
		Assert.Equal(3, WorldFloorStore.GetInstance().floorCurrent);
		Assert.Equal(WorldFloorStore.NPC_SPECIAL.Banker, WorldFloorStore.GetInstance().npcSpecial);
		Assert.Equal(8, WorldFloorStore.GetInstance().getFloors().Count);
		Assert.Equal(610, WorldTime.GetInstance().currentTime);
		Assert.Equal(4, WorldTime.GetInstance().nbDays);
		Assert.Equal(WorldTime.WeatherState.Rain, WorldTime.GetInstance().currentWeather);
	}
}
