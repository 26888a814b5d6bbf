/*
 * Saves profile and player state through GameSave, clears the scene with Host.Reset, boots again
 * and checks that loading brings each value back. Boot builds what both saving and loading need:
 * the first scene, the platform layer, a UIGame whose bottom bar has a gold label, an initialised
 * GameSave and a new profile. Each test fills stores, calls saveGame, savePersistant or saveMap,
 * then runs the matching load and asserts only after its callback has run. GameSave.idCurrentFloor
 * is static, so Dispose sets it back to 0 to keep one test's quest folder from leaking into the
 * next.
 */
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
		// Takes ten draws before saving, so the reload can prove that the bag kept its place in
		// the cycle as well as its values.
		int[] drawnBeforeSave = Draws(Player.GetInstance().rngMiss, 10);
		// A tagged HeroStore object in save.game is what makes saveGame write the player file
		// (quest<id>/HeroStore.txt, as the hasGame test shows).
		save.game.Add(Tagged("HeroStore"));
		save.saveGame();

		// Host.Reset drops every live object while the written files stay, so the second Boot can
		// only get its values from disk.
		Host.Reset();
		save = Boot();
		bool loaded = false;
		// The player loads inside the profile load's callback, so it runs after the persistent
		// data is in place; loaded turns true only once both have finished.
		save.loadPersistant(delegate() { save.loadPlayer(delegate() { loaded = true; }); });

		Assert.True(loaded);
		AssertProfileAndPlayerCameBack();
		// The miss bag resumes its cycle: the 90 draws left never repeat one drawn before the save.
		int[] rest = Draws(Player.GetInstance().rngMiss, 90);
		// Ninety distinct values, none of them among the ten drawn before the save, show that the
		// bag's remaining contents were restored rather than refilled.
		Assert.Equal(90, new HashSet<int>(rest).Count);
		Assert.Empty(new HashSet<int>(rest).Intersect(drawnBeforeSave));
	}

	[Fact]
	public void Job38_hasGame_needs_the_player_file_and_deleteGame_removes_it() {
		GameSave save = Boot();
		// Floor id 2 picks the quest2 folder; newQuest creates that folder and copies the id to
		// the player, yet hasGame stays false until a player file exists.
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

		// deleteGame removes the quest's player file but not the persistent profile, which
		// hasPersistant still finds.
		save.deleteGame();
		Assert.False(save.hasGame());
		Assert.False(File.Exists(GamePath() + "/quest2/HeroStore.txt"));
		Assert.True(save.hasPersistant());
	}

	[Fact]
	public void Job38_A_profile_without_settings_gets_them_once_and_saves_them() {
		GameSave save = Boot();
		GameObject persistant = GameObject.FindGameObjectWithTag("Persistant");
		// A fresh profile has no ProfileSettings; the first setter adds one, and the second reuses
		// it rather than adding another.
		Assert.Null(persistant.GetComponent<ProfileSettings>());

		GameConfig.setVolume(0.4f);
		GameConfig.setSoundFX(0.6f);
		Assert.Single(persistant.GetComponents<ProfileSettings>());
		save.savePersistant();

		Host.Reset();
		save = Boot();
		// A null callback is accepted. After the reload there is still exactly one
		// ProfileSettings, so loading fills in the existing component instead of adding a second
		// one.
		save.loadPersistant(null);
		Assert.Equal(0.4f, GameConfig.getVolume());
		Assert.Equal(0.6f, GameConfig.getSoundFX());
		Assert.Single(GameObject.FindGameObjectWithTag("Persistant").GetComponents<ProfileSettings>());
	}

	[Fact]
	public void Job38_Map_save_and_load_brings_tile_positions_back_through_their_text() {
		GameSave save = Boot();
		// The tile at [12, 7] carries parent, parentTile and child positions, and the tileset has
		// a fractional startPos (12.5), so the check covers vectors, lists and decimals written as
		// text and parsed back.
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

		// The originals are destroyed and the map list is rebuilt from empty tagged objects, so
		// every value asserted below must come from the saved files.
		Object.DestroyImmediate(tiles);
		Object.DestroyImmediate(tilesets);
		save.map.Clear();
		save.map.Add(Tagged("TileStore"));
		save.map.Add(Tagged("TilesetStore"));
		bool loaded = false;
		// load returns true and runs its callback.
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

	/// <summary>
	/// Quest folders such as quest2 sit under this profile-relative game folder.
	/// </summary>
	static string GamePath() {
		return Singleton<GameConfig>.Instance.getProfilePath() + "/game";
	}

	/// <summary>
	/// Draws count values in order by calling Next on the bag.
	/// </summary>
	static int[] Draws(ShuffleBag<int> bag, int count) {
		int[] values = new int[count];
		for (int i = 0; i < count; i++) values[i] = bag.Next();
		return values;
	}

	/// <summary>
	/// Sets a value in each store that the save must cover: meta progress, profile settings and
	/// achievements, the player, army, inventory, world floors and time.
	/// </summary>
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
		// The check is on the whole gold total, 45, not just the 40 that gainGold added.
		Assert.Equal(45, Bag.GetInventory().gold.quantity);
		Assert.Equal(3, WorldFloorStore.GetInstance().floorCurrent);
		Assert.Equal(WorldFloorStore.NPC_SPECIAL.Banker, WorldFloorStore.GetInstance().npcSpecial);
		// newWorld builds the floors, and all eight must come back with the save.
		Assert.Equal(8, WorldFloorStore.GetInstance().getFloors().Count);
		Assert.Equal(610, WorldTime.GetInstance().currentTime);
		Assert.Equal(4, WorldTime.GetInstance().nbDays);
		Assert.Equal(WorldTime.WeatherState.Rain, WorldTime.GetInstance().currentWeather);
	}
}
