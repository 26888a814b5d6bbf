// Tests of the platform jobs (10, 11, 41, 42 of JOBS.md) and the engines of job 6: buying the full game and the
// DLC behind the store, localization, the store and achievement engines, and the rules they rest on. The billing
// and sign-in stand-ins answer unpaid and signed out unless a test's own call says otherwise.
using System.Collections.Generic;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

public class PlatformTests : MenuTest
{
	/// <summary>
	/// Turns billing on and makes purchases succeed. Tests click once before calling this and once
	/// after, so the same button shows both the unpaid and the paid outcome.
	/// </summary>
	static void PayTheStore() {
		GoogleIAB.billingSupported = true;
		IAP.purchaseSucceedsForTest = true;
	}

	// ---- job 10: full game ----

	[Fact]
	public void Job10_Buy_the_full_game_stores_the_purchase_only_once_the_store_is_paid() {
		// Setting the platform before OpenMenu makes the platform layer pick the Android store,
		// which the next assertion checks.
		Application.platform = RuntimePlatform.Android;
		OpenMenu();
		Assert.IsType<PlatformAndroid>(Singleton<PlatformLibrary>.Instance.engine);
		// The full game is owned in this build's configuration, so the menu hides its button; the window is the one
		// its GetFullGame state opens.
		Assert.False(menu.windowMenu.fullGame.gameObject.activeSelf);
		// The menu button is hidden, so the test moves the guild state directly to reach the
		// purchase window.
		guild.changeState(GuildState.State.GetFullGame);
		UIWindowFullGame window = menu.windowFullGame;
		Assert.True(window.gameObject.activeSelf);
		Assert.True(window.btnBuy.isEnabled);
		string fullGame = PlatformLibrary.INAPP_FULL_GAME;

		// This click happens while billing is still unsupported, so the purchase must fail without
		// writing the key.
		Click(window.btnBuy);
		Assert.False(PlayerPrefs.HasKey(fullGame));
		// The purchase overlay has to be hidden both after the failed purchase and after the paid
		// one, so neither outcome leaves it open.
		Assert.False(menu.overlayDLCBuy.activeSelf);

		PayTheStore();
		Click(window.btnBuy);
		Assert.True(PlayerPrefs.HasKey(fullGame));
		Assert.False(menu.overlayDLCBuy.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Without_a_store_everything_is_owned_and_the_purchase_windows_cannot_buy_or_restore() {
		GameConfig.HAS_FULL_GAME = false;
		OpenMenu();
		// With no Android platform set, the library falls back to the base engine, which reports
		// the full game as owned and hides both menu buttons.
		PlatformEngine store = Assert.IsType<PlatformEngine>(Singleton<PlatformLibrary>.Instance.engine);
		Assert.True(store.hasFullGame());
		Assert.False(menu.windowMenu.fullGame.gameObject.activeSelf);
		Assert.False(menu.windowMenu.dlcNecropolis.gameObject.activeSelf);
		guild.changeState(GuildState.State.GetDLCNecropolis);
		Assert.False(menu.windowDLCNecropolis.btnBuy.isEnabled);
		Assert.False(Item<BtnRestoreInApp>(menu.windowDLCNecropolis).gameObject.activeSelf);

		// The base engine does not call back from buy itself. Calling success and then fail raises
		// bought by exactly one over the pair, and the three restore calls raise restored to 2,
		// not 3.
		int bought = 0, restored = 0;
		store.buyDLCNecropolis(() => bought++);
		Assert.Equal(0, bought);
		store.buyDLCNecropolisSucces();
		store.buyDLCNecropolisFail();
		Assert.Equal(1, bought);
		store.restoreInApp(() => restored++);
		store.restoreInAppSucces(PlatformLibrary.INAPP_DLC_NECROPOLIS);
		store.restoreInAppFail();
		Assert.Equal(2, restored);
		NoExceptions();
	}

	// ---- job 11: DLC ----

	[Fact]
	public void Job11_Buy_or_restore_the_DLC_stores_it_only_once_the_store_is_paid() {
		Application.platform = RuntimePlatform.Android;
		OpenMenu();
		Assert.IsType<PlatformAndroid>(Singleton<PlatformLibrary>.Instance.engine);
		// Every store of the project reports the DLC as owned, so the menu hides its button; the window is the
		// one its GetDLCNecropolis state opens.
		Assert.False(menu.windowMenu.dlcNecropolis.gameObject.activeSelf);
		guild.changeState(GuildState.State.GetDLCNecropolis);
		UIWindowDLCNecropolis window = menu.windowDLCNecropolis;
		BtnRestoreInApp restore = Item<BtnRestoreInApp>(window);
		Assert.True(window.btnBuy.isEnabled);
		Assert.True(restore.gameObject.activeSelf);
		string dlc = PlatformLibrary.INAPP_DLC_NECROPOLIS;

		// Buying and restoring while unpaid must both leave the DLC key unset.
		Click(window.btnBuy);
		Click(restore);
		Assert.False(PlayerPrefs.HasKey(dlc));
		Assert.False(menu.overlayDLCBuy.activeSelf);

		PayTheStore();
		Click(window.btnBuy);
		Assert.True(PlayerPrefs.HasKey(dlc));
		// Deleting the key that the purchase wrote means only the restore that follows can set it
		// again.
		PlayerPrefs.DeleteKey(dlc);
		Click(restore);
		Assert.True(PlayerPrefs.HasKey(dlc));
		Assert.False(menu.overlayDLCBuy.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Android_store_restores_bought_items_and_shows_prices_once_billing_starts() {
		string dlc = PlatformLibrary.INAPP_DLC_NECROPOLIS, fullGame = PlatformLibrary.INAPP_FULL_GAME;
		PlayerPrefs.SetInt(dlc, 1);
		// With RESET_INAPP on, init deletes stored purchase keys. The flag and the IAP state are
		// then cleared, so in the second engine the key can only return through restore.
		GameConfig.RESET_INAPP = true;
		new PlatformAndroid().init();
		Assert.False(PlayerPrefs.HasKey(dlc));
		GameConfig.RESET_INAPP = false;
		IAP.resetForTest();

		// One product with a price for the DLC only. The store's purchase list holds a purchased
		// DLC and a refunded full game, so only the DLC should be restored.
		IAP.productsForTest = new List<IAPProduct> { new IAPProduct { productId = dlc, price = "1,99 €" } };
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = dlc, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = fullGame, purchaseState = GooglePurchase.GooglePurchaseState.Refunded });
		GoogleIAB.billingSupported = true;
		PlatformAndroid store = new PlatformAndroid();
		// Before init no prices are known, so the label is just the untranslated buy text.
		Assert.Equal("event_choice_buy", store.txtBuyDLCNecropolis());
		store.init();

		// After init the DLC label gets its price in parentheses; the full game has no product
		// entry and stays bare.
		Assert.Equal("event_choice_buy (1,99 €)", store.txtBuyDLCNecropolis());
		Assert.Equal("event_choice_buy", store.txtBuyFullGame());
		Assert.True(PlayerPrefs.HasKey(dlc));
		Assert.False(PlayerPrefs.HasKey(fullGame));
	}

	[Fact]
	public void Steam_and_humble_bundle_sell_nothing_without_a_client_and_close_the_purchase_at_once() {
		PlatformSteam steam = new PlatformSteam();
		steam.init();
		PlatformHumbleBundle humble = new PlatformHumbleBundle();
		// Without a Steam client the DLC cannot be bought.
		Assert.False(steam.canBuyDLCNecropolis());

		int closed = 0;
		// Both engines call the close callback straight away, so two calls give closed = 2.
		steam.buyDLCNecropolis(() => closed++);
		humble.buyDLCNecropolis(() => closed++);
		Assert.Equal(2, closed);
		steam.OnDestroy();
	}

	// ---- job 41: localization ----

	/// <summary>A Resources folder holding one language file, as the build's Resources/Languages would.</summary>
	string Languages(string language, string text) {
		string folder = Path.Combine(dataFolder, "Resources");
		Directory.CreateDirectory(Path.Combine(folder, "Languages"));
		File.WriteAllText(Path.Combine(folder, "Languages", language + ".txt"), text);
		// Tests assign the returned folder to Resources.root so that loading Languages/<language>
		// finds the file written here.
		return folder;
	}

	[Fact]
	public void Job41_Localization_loads_the_system_language_at_start_and_labels_show_it() {
		Application.systemLanguage = SystemLanguage.French;
		// Each entry is index, tab, key, tab and text, ended by a bar; entries are separated by
		// line breaks.
		Resources.root = Languages("fr_FR", "0\tmenu_new_game\tNouvelle partie|\n1\tui_loading\tChargement|");
		// With the system language set to French, loading the first scene loads the fr_FR table.
		FirstScene.Load();
		UILabelTranslate translate = Go("Label").AddComponent<UILabelTranslate>();
		UILabel label = translate.gameObject.AddComponent<UILabel>();
		translate.translateID = "menu_new_game";
		translate.uppercase = true;

		// One frame lets UILabelTranslate write the translated text into the label, uppercased
		// because of its flag.
		Host.Frame();
		Assert.Equal("NOUVELLE PARTIE", label.text);
		Assert.Equal("Chargement", TextManager.GetText("ui_loading"));
		// With DEBUG_STRING_KEY left unchanged, a key missing from the table comes back as the key
		// itself.
		Assert.Equal("menu_quit", TextManager.GetText("menu_quit"));
		NoExceptions();
	}

	[Fact]
	public void Language_follows_the_system_language_and_falls_back_to_english() {
		SystemLanguage[] languages = { SystemLanguage.German, SystemLanguage.Russian, SystemLanguage.Japanese,
			SystemLanguage.Polish, SystemLanguage.Chinese, SystemLanguage.Dutch };
		// Dutch maps to en_EN, the fallback for languages without their own code here.
		string[] expected = { "de_DE", "ru_RU", "ja_JP", "pl_PL", "zh_CHS", "en_EN" };
		for (int i = 0; i < languages.Length; i++) {
			Application.systemLanguage = languages[i];
			Assert.Equal(expected[i], GameManager.getLanguage());
		}
		Application.systemLanguage = SystemLanguage.Polish;
		// Polish also falls back to English while its language flag is off.
		GameConfig.ACTIVE_LANGUAGE_POLISH = false;
		Assert.Equal("en_EN", GameManager.getLanguage());
	}

	[Fact]
	public void Language_file_entries_unescape_line_breaks_and_the_last_duplicate_wins() {
		// greet appears twice and the later "Hi" replaces the first. bye holds an escaped break
		// that becomes a real line break. The last entry has an empty key.
		Resources.root = Languages("en_EN", "0\tgreet\tHello\\n world|\n1\tbye\tBye\\nnow|\n2\tgreet\tHi|\n3\t\tno key|");
		Assert.True(TextManager.LoadLanguage("en_EN"));
		Assert.Equal("Hi", TextManager.GetText("greet"));
		Assert.Equal("Bye\nnow", TextManager.GetText("bye"));
		// A line break after the last entry is no entry.
		Resources.root = Languages("en_EN", "0\tgreet\tHey|\n");
		Assert.True(TextManager.LoadLanguage("en_EN"));
		Assert.Equal("Hey", TextManager.GetText("greet"));

		// An escaped break followed by a space loses the space: "Hallo\n Welt" in the file reads
		// back as "Hallo", a line break and "Welt".
		Resources.root = Languages("de_DE", "0\tgreet\tHallo\\n Welt|");
		Assert.True(TextManager.LoadLanguage("de_DE"));
		Assert.Equal("Hallo\nWelt", TextManager.GetText("greet"));
		// A missing file returns false, logs an error and keeps the table loaded before it, so
		// greet still reads the German text.
		Assert.False(TextManager.LoadLanguage("it_IT"));
		Assert.Contains("Error: [TextManager] Languages/it_IT file not found.", Host.Log);
		Assert.Equal("Hallo\nWelt", TextManager.GetText("greet"));
		// With DEBUG_STRING_KEY off, a key absent from the loaded table (bye is not in de_DE)
		// gives an empty string instead of its own name.
		GameConfig.DEBUG_STRING_KEY = false;
		Assert.Equal("", TextManager.GetText("bye"));
		// Loading null leaves no entry for greet either.
		TextManager.LoadLanguage(null);
		Assert.Equal("", TextManager.GetText("greet"));
	}

	// ---- job 42: platform layer, and the achievement engines of job 6 ----

	[Fact]
	public void Job42_Platform_layer_picks_the_android_store_and_pushes_earned_achievements_on_sign_in() {
		Application.platform = RuntimePlatform.Android;
		FirstScene.Load();
		// The achievement is earned before sign-in, and sign-in is set to succeed, so the engine
		// must push it once the first frame runs.
		ProfileSettings.GetInstance().addAch(AchievementLibrary.ACH_THE_TEAM);
		PlayGameServices.signInSucceedsForTest = true;
		PlatformLibrary platform = Singleton<PlatformLibrary>.Instance;
		AchievementLibrary achievements = Singleton<AchievementLibrary>.Instance;

		Host.Frame();
		Assert.IsType<PlatformAndroid>(platform.engine);
		Assert.IsType<AchievementAndroid>(achievements.engine);
		// The log line carries the id that the Android engine reports for the one earned
		// achievement.
		Assert.Contains("reportAchievementFinished: CgkIrejgt4kUEAIQAg", Host.Log);
		NoExceptions();
	}

	[Fact]
	public void Store_and_achievement_engines_follow_the_build_and_the_device() {
		// Each row gives a build type, a device platform, and the store and achievement engines
		// expected for that pair; touch on Linux and the Amazon build on Android fall back to the
		// base engines.
		var builds = new[] {
			(GameConfig.BUILD_TYPE.STANDALONE, RuntimePlatform.WindowsPlayer, typeof(PlatformEngine), typeof(AchievementEngine)),
			(GameConfig.BUILD_TYPE.STEAM, RuntimePlatform.WindowsPlayer, typeof(PlatformSteam), typeof(AchievementEngine)),
			(GameConfig.BUILD_TYPE.MACAPPSTORE, RuntimePlatform.OSXPlayer, typeof(PlatformMacAppStore), typeof(AchievementGameCenterMac)),
			(GameConfig.BUILD_TYPE.HUMBLE_BUNDLE, RuntimePlatform.LinuxPlayer, typeof(PlatformHumbleBundle), typeof(AchievementEngine)),
			(GameConfig.BUILD_TYPE.TOUCH, RuntimePlatform.IPhonePlayer, typeof(PlatformIOS), typeof(AchievementGameCenterIOS)),
			(GameConfig.BUILD_TYPE.TOUCH, RuntimePlatform.Android, typeof(PlatformAndroid), typeof(AchievementAndroid)),
			(GameConfig.BUILD_TYPE.TOUCH, RuntimePlatform.LinuxPlayer, typeof(PlatformEngine), typeof(AchievementEngine)),
			(GameConfig.BUILD_TYPE.AMAZON_MOBILE, RuntimePlatform.Android, typeof(PlatformEngine), typeof(AchievementEngine)),
		};
		FirstScene.Load();
		foreach (var build in builds) {
			GameConfig.buildType = build.Item1;
			Application.platform = build.Item2;
			// Fresh components are added after setting the config and destroyed at the end of each
			// pass, so every row gets its own engine pick on the frame that follows.
			PlatformLibrary platform = Go("Platform").AddComponent<PlatformLibrary>();
			AchievementLibrary achievements = Go("Achievements").AddComponent<AchievementLibrary>();
			Host.Frame();
			Assert.IsType(build.Item3, platform.engine);
			Assert.IsType(build.Item4, achievements.engine);
			Object.DestroyImmediate(platform.gameObject);
			Object.DestroyImmediate(achievements.gameObject);
		}
	}

	[Fact]
	public void Android_achievements_send_known_keys_only_and_show_the_game_window_when_signed_out() {
		Application.platform = RuntimePlatform.Android;
		OpenMenu();
		AchievementLibrary library = Singleton<AchievementLibrary>.Instance;
		Assert.IsType<AchievementAndroid>(library.engine);
		// Opening the menu may already have logged reports, so this count is the baseline.
		int sent = Host.Log.FindAll(line => line.StartsWith("reportAchievement")).Count;
		library.unlock("ACH_NOT_A_KEY");
		// An unknown key sends nothing.
		Assert.Equal(sent, Host.Log.FindAll(line => line.StartsWith("reportAchievement")).Count);
		library.unlock(AchievementLibrary.ACH_THE_WOLF);
		// The known key fails while signed out. Comparing failures with the earlier total of all
		// report lines also requires that every earlier report was a failure.
		Assert.Equal(sent + 1, Host.Log.FindAll(line => line.StartsWith("reportAchievementFailed")).Count);

		// While signed out, the achievements item switches the guild to its Achievements state and
		// shows the game's own window.
		Click(Item<GuildMenuAchievements>(menu.windowMenu));
		Assert.Equal(GuildState.State.Achievements, guild.currentState);
		Assert.True(menu.windowAchievements.gameObject.activeSelf);
		NoExceptions();
	}
}
