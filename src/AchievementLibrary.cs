/*
 * Keeps the game's list of achievement identifiers and turns each one into localized title text,
 * description text and icon names. It also forwards unlocks to one platform-specific achievement
 * engine chosen at startup. Start must run first: it picks the engine from the build type and
 * platform, then authenticates it. Until then engine is null, unlock returns false and
 * showAchievementUI opens the in-game achievements screen instead. Every unlock is also recorded
 * in the player's profile, so checkAchievements can replay the recorded set into the engine and
 * resetAll can clear both sides and save.
 */
using UnityEngine;
using System;
using Steamworks;

public class AchievementLibrary : Singleton<AchievementLibrary>
{
	
	/// <summary>
	/// Each value equals its constant's name and is the identifier passed unchanged to
	/// engine.unlock and to the profile. AchievementSteam hands it to
	/// SteamUserStats.SetAchievement, so it must match the achievement name configured there. It
	/// must also stay in step with the cases in getTitle, getDescription, getIcon and getIconLock.
	/// </summary>
	public const string ACH_THE_TEAM = "ACH_THE_TEAM";
	public const string ACH_THE_EXPERT = "ACH_THE_EXPERT";
	public const string ACH_THE_TENSION = "ACH_THE_TENSION";
	public const string ACH_THE_DEAL = "ACH_THE_DEAL";
	public const string ACH_THE_BEST = "ACH_THE_BEST";
	public const string ACH_THE_KNIGHT = "ACH_THE_KNIGHT";
	public const string ACH_THE_WOLF = "ACH_THE_WOLF";
	public const string ACH_THE_BARBARIAN = "ACH_THE_BARBARIAN";
	public const string ACH_THE_PLAYER = "ACH_THE_PLAYER";
	public const string ACH_THE_WEAPON = "ACH_THE_WEAPON";
	public const string ACH_THE_ARMOR = "ACH_THE_ARMOR";
	public const string ACH_THE_EXPLORER = "ACH_THE_EXPLORER";
	public const string ACH_THE_CURIOUS = "ACH_THE_CURIOUS";
	public const string ACH_THE_INSOMNIAC = "ACH_THE_INSOMNIAC";
	public const string ACH_THE_ACCIDENT = "ACH_THE_ACCIDENT";
	public const string ACH_THE_PHILANTHROPIST = "ACH_THE_PHILANTHROPIST";
	public const string ACH_THE_ROBBER = "ACH_THE_ROBBER";
	public const string ACH_THE_CONTENT = "ACH_THE_CONTENT";
	public const string ACH_THE_VICTORY = "ACH_THE_VICTORY";
	public const string ACH_THE_DIFFICULTY = "ACH_THE_DIFFICULTY";
	public const string ACH_THE_END = "ACH_THE_END";
	public const string ACH_THE_LIEUTNANT = "ACH_THE_LIEUTNANT";
	public const string ACH_THE_COMMAND = "ACH_THE_COMMAND";
	public const string ACH_THE_EGG = "ACH_THE_EGG";
	public const string ACH_THE_COMBO = "ACH_THE_COMBO";
	public const string ACH_THE_CAUSE = "ACH_THE_CAUSE";
	public const string ACH_THE_FOUR_END = "ACH_THE_FOUR_END";
	public const string ACH_THE_JESTER = "ACH_THE_JESTER";
	public const string ACH_THE_MENESTREL = "ACH_THE_MENESTREL";
	public const string ACH_THE_BORROW = "ACH_THE_BORROW";
	public const string ACH_THE_TRAITOR = "ACH_THE_TRAITOR";
	public const string ACH_THE_INCORRUPTIBLE = "ACH_THE_INCORRUPTIBLE";
	public const string ACH_THE_CORRUPTIBLE = "ACH_THE_CORRUPTIBLE";
	public const string ACH_THE_MATRIX = "ACH_THE_MATRIX";

	/// <summary>
	/// These keys, together with ACH_THE_MATRIX and ACH_HERO, are the ones getIconLock gives the
	/// purple lock icon.
	/// </summary>
	public const string ACH_HALFARUS = "ACH_HALFARUS";
	public const string ACH_DARION = "ACH_DARION";
	public const string ACH_MELEDAR = "ACH_MELEDAR";
	public const string ACH_THEOGAL = "ACH_THEOGAL";
	public const string ACH_MELIC = "ACH_MELIC";
	public const string ACH_JEDA = "ACH_JEDA";
	public const string ACH_VELANA = "ACH_VELANA";
	public const string ACH_ZOE = "ACH_ZOE";
	public const string ACH_ERUS = "ACH_ERUS";
	public const string ACH_MALDA = "ACH_MALDA";
	public const string ACH_HERO = "ACH_HERO";
	public const string ACH_THE_SKELETON_KING = "ACH_THE_SKELETON_KING";
	public const string ACH_THE_VAMPIRE = "ACH_THE_VAMPIRE";
	public const string ACH_THE_NECROPOLIS = "ACH_THE_NECROPOLIS";

	/// <summary>
	/// Platform backend that receives unlocks. It is null until Start assigns it; every branch of
	/// Start's switch assigns a new engine.
	/// </summary>
	public AchievementEngine engine;
	
	public void Start()
	{
		// Steam builds fall back to the base AchievementEngine when SteamManager.Initialized is
		// false, so AchievementSteam is only created once the Steam client is initialized. Touch
		// builds pick the Android or iOS Game Center engine by runtime platform and use the base
		// engine on any other platform.
		switch (GameConfig.buildType)
		{
		case GameConfig.BUILD_TYPE.STANDALONE:
			engine = new AchievementEngine();
			break;
		case GameConfig.BUILD_TYPE.STEAM:
			if (SteamManager.Initialized)
			{
				engine = new AchievementSteam();
			}
			else
			{
				engine = new AchievementEngine();
			}
			break;
		case GameConfig.BUILD_TYPE.MACAPPSTORE:
			engine = new AchievementGameCenterMac();
			break;
		case GameConfig.BUILD_TYPE.TOUCH:
			if (Application.platform == RuntimePlatform.Android)
				engine = new AchievementAndroid();
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
				engine = new AchievementGameCenterIOS();
			else
				engine = new AchievementEngine();
			break;
		case GameConfig.BUILD_TYPE.AMAZON_MOBILE:
			engine = new AchievementEngine();
			break;
		case GameConfig.BUILD_TYPE.HUMBLE_BUNDLE:
			engine = new AchievementEngine();
			break;
		default:
			engine = new AchievementEngine();
			break;
		}
		
		// Authentication runs on whichever engine was chosen, including the base fallback.
		engine.authenticate();
	}

	/// <summary>
	/// Sends every achievement already recorded in the profile through unlock, so the current
	/// engine receives achievements recorded before it was created. Each one is also passed to
	/// addAch again along the way.
	/// </summary>
	public void checkAchievements()
	{
		foreach (var ach in ProfileSettings.GetInstance().achievements)
			unlock(ach);
	}

	/// <summary>
	/// Returns false only when Start has not yet created an engine. Otherwise it records the
	/// achievement in the profile through addAch and forwards it to the engine. It returns true
	/// whether or not the achievement was unlocked before, and regardless of what the engine does
	/// with it; AchievementSteam, for example, ignores keys it does not list.
	/// </summary>
	public bool unlock(string achievement)
	{
		if (engine == null)
			return false;
		
		if (ProfileSettings.GetInstance().isAchUnlocked(achievement))
		{
		}
		ProfileSettings.GetInstance().addAch(achievement);
		engine.unlock(achievement);
		
		return true;
	}
	
	/// <summary>
	/// Without an engine, the game's own achievements state is shown through GuildState. With one,
	/// the engine decides what to show; AchievementSteam, for example, opens the Steam overlay.
	/// </summary>
	public void showAchievementUI()
	{
		if (engine == null)
		{
			GuildState.GetInstance().changeState(GuildState.State.Achievements);
			return;
		}
		engine.showAchievementUI();
	}

	/// <summary>
	/// Maps a key to localized text through TextManager, using numbered entries whose numbers do
	/// not follow the constants' order. For example, ACH_THE_MENESTREL reads achievement_name_10
	/// and ACH_THE_INCORRUPTIBLE reads achievement_name_9. Any key without a case, including null,
	/// yields string.Empty without a lookup.
	/// </summary>
	public static string getTitle(string key)
	{
		switch(key)
		{
		case ACH_THE_TEAM:
			return TextManager.GetText("achievement_name_1");
		case ACH_THE_EXPERT:
			return TextManager.GetText("achievement_name_2");
		case ACH_THE_TENSION:
			return TextManager.GetText("achievement_name_3");
		case ACH_THE_DEAL:
			return TextManager.GetText("achievement_name_4");
		case ACH_THE_BORROW:
			return TextManager.GetText("achievement_name_5");
		case ACH_THE_TRAITOR:
			return TextManager.GetText("achievement_name_6");
		case ACH_THE_JESTER:
			return TextManager.GetText("achievement_name_7");
		case ACH_THE_MENESTREL:
			return TextManager.GetText("achievement_name_10");
		case ACH_THE_INCORRUPTIBLE:
			return TextManager.GetText("achievement_name_9");
		case ACH_THE_CORRUPTIBLE:
			return TextManager.GetText("achievement_name_51");
		case ACH_THE_MATRIX:
			return TextManager.GetText("achievement_name_35");
		case ACH_THE_BEST:
			return TextManager.GetText("achievement_name_11");
		case ACH_THE_KNIGHT:
			return TextManager.GetText("achievement_name_12");
		case ACH_THE_WOLF:
			return TextManager.GetText("achievement_name_13");
		case ACH_THE_BARBARIAN:
			return TextManager.GetText("achievement_name_14");
		case ACH_THE_PLAYER:
			return TextManager.GetText("achievement_name_15");
		case ACH_THE_WEAPON:
			return TextManager.GetText("achievement_name_16");
		case ACH_THE_ARMOR:
			return TextManager.GetText("achievement_name_17");
		case ACH_THE_EXPLORER:
			return TextManager.GetText("achievement_name_18");
		case ACH_THE_CURIOUS:
			return TextManager.GetText("achievement_name_19");
		case ACH_THE_INSOMNIAC:
			return TextManager.GetText("achievement_name_22");
		case ACH_THE_ACCIDENT:
			return TextManager.GetText("achievement_name_23");
		case ACH_HERO:
			return TextManager.GetText("achievement_name_48");
		case ACH_THE_PHILANTHROPIST:
			return TextManager.GetText("achievement_name_25");
		case ACH_THE_ROBBER:
			return TextManager.GetText("achievement_name_26");
		case ACH_THE_CONTENT:
			return TextManager.GetText("achievement_name_27");
		case ACH_THE_VICTORY:
			return TextManager.GetText("achievement_name_28");
		case ACH_THE_DIFFICULTY:
			return TextManager.GetText("achievement_name_29");
		case ACH_THE_END:
			return TextManager.GetText("achievement_name_30");
		case ACH_THE_LIEUTNANT:
			return TextManager.GetText("achievement_name_31");
		case ACH_THE_COMMAND:
			return TextManager.GetText("achievement_name_32");
		case ACH_THE_EGG:
			return TextManager.GetText("achievement_name_33");
		case ACH_THE_COMBO:
			return TextManager.GetText("achievement_name_34");
		case ACH_THE_CAUSE:
			return TextManager.GetText("achievement_name_36");
		case ACH_THE_FOUR_END:
			return TextManager.GetText("achievement_name_37");

		case ACH_HALFARUS:
			return TextManager.GetText("achievement_name_38");
		case ACH_DARION:
			return TextManager.GetText("achievement_name_39");
		case ACH_MELEDAR:
			return TextManager.GetText("achievement_name_40");
		case ACH_THEOGAL:
			return TextManager.GetText("achievement_name_41");
		case ACH_MELIC:
			return TextManager.GetText("achievement_name_42");
		case ACH_JEDA:
			return TextManager.GetText("achievement_name_43");
		case ACH_VELANA:
			return TextManager.GetText("achievement_name_44");
		case ACH_ZOE:
			return TextManager.GetText("achievement_name_45");
		case ACH_ERUS:
			return TextManager.GetText("achievement_name_46");
		case ACH_MALDA:
			return TextManager.GetText("achievement_name_47");
		case ACH_THE_SKELETON_KING:
			return TextManager.GetText("achievement_name_49");
		case ACH_THE_VAMPIRE:
			return TextManager.GetText("achievement_name_50");
		case ACH_THE_NECROPOLIS:
			return TextManager.GetText("achievement_name_52");

		default:
			return string.Empty;
		}
	}
	
	/// <summary>
	/// Uses the same number for each key as getTitle, with achievement_description_ in place of
	/// achievement_name_; for example, ACH_THE_CORRUPTIBLE reads achievement_description_51. A key
	/// added to one switch needs the matching case in the other. Unknown keys return string.Empty.
	/// </summary>
	public static string getDescription(string key)
	{
		switch(key)
		{
		case ACH_THE_TEAM:
			return TextManager.GetText("achievement_description_1");
		case ACH_THE_EXPERT:
			return TextManager.GetText("achievement_description_2");
		case ACH_THE_TENSION:
			return TextManager.GetText("achievement_description_3");
		case ACH_THE_DEAL:
			return TextManager.GetText("achievement_description_4");
		case ACH_THE_BORROW:
			return TextManager.GetText("achievement_description_5");
		case ACH_THE_TRAITOR:
			return TextManager.GetText("achievement_description_6");
		case ACH_THE_JESTER:
			return TextManager.GetText("achievement_description_7");
		case ACH_THE_MENESTREL:
			return TextManager.GetText("achievement_description_10");
		case ACH_THE_INCORRUPTIBLE:
			return TextManager.GetText("achievement_description_9");
		case ACH_THE_CORRUPTIBLE:
			return TextManager.GetText("achievement_description_51");
		case ACH_THE_MATRIX:
			return TextManager.GetText("achievement_description_35");
		case ACH_THE_BEST:
			return TextManager.GetText("achievement_description_11");
		case ACH_THE_KNIGHT:
			return TextManager.GetText("achievement_description_12");
		case ACH_THE_WOLF:
			return TextManager.GetText("achievement_description_13");
		case ACH_THE_BARBARIAN:
			return TextManager.GetText("achievement_description_14");
		case ACH_THE_PLAYER:
			return TextManager.GetText("achievement_description_15");
		case ACH_THE_WEAPON:
			return TextManager.GetText("achievement_description_16");
		case ACH_THE_ARMOR:
			return TextManager.GetText("achievement_description_17");
		case ACH_THE_EXPLORER:
			return TextManager.GetText("achievement_description_18");
		case ACH_THE_CURIOUS:
			return TextManager.GetText("achievement_description_19");
		case ACH_THE_INSOMNIAC:
			return TextManager.GetText("achievement_description_22");
		case ACH_THE_ACCIDENT:
			return TextManager.GetText("achievement_description_23");
		case ACH_HERO:
			return TextManager.GetText("achievement_description_48");
		case ACH_THE_PHILANTHROPIST:
			return TextManager.GetText("achievement_description_25");
		case ACH_THE_ROBBER:
			return TextManager.GetText("achievement_description_26");
		case ACH_THE_CONTENT:
			return TextManager.GetText("achievement_description_27");
		case ACH_THE_VICTORY:
			return TextManager.GetText("achievement_description_28");
		case ACH_THE_DIFFICULTY:
			return TextManager.GetText("achievement_description_29");
		case ACH_THE_END:
			return TextManager.GetText("achievement_description_30");
		case ACH_THE_LIEUTNANT:
			return TextManager.GetText("achievement_description_31");
		case ACH_THE_COMMAND:
			return TextManager.GetText("achievement_description_32");
		case ACH_THE_EGG:
			return TextManager.GetText("achievement_description_33");
		case ACH_THE_COMBO:
			return TextManager.GetText("achievement_description_34");
		case ACH_THE_CAUSE:
			return TextManager.GetText("achievement_description_36");
		case ACH_THE_FOUR_END:
			return TextManager.GetText("achievement_description_37");
		case ACH_HALFARUS:
			return TextManager.GetText("achievement_description_38");
		case ACH_DARION:
			return TextManager.GetText("achievement_description_39");
		case ACH_MELEDAR:
			return TextManager.GetText("achievement_description_40");
		case ACH_THEOGAL:
			return TextManager.GetText("achievement_description_41");
		case ACH_MELIC:
			return TextManager.GetText("achievement_description_42");
		case ACH_JEDA:
			return TextManager.GetText("achievement_description_43");
		case ACH_VELANA:
			return TextManager.GetText("achievement_description_44");
		case ACH_ZOE:
			return TextManager.GetText("achievement_description_45");
		case ACH_ERUS:
			return TextManager.GetText("achievement_description_46");
		case ACH_MALDA:
			return TextManager.GetText("achievement_description_47");
		case ACH_THE_SKELETON_KING:
			return TextManager.GetText("achievement_description_49");
		case ACH_THE_VAMPIRE:
			return TextManager.GetText("achievement_description_50");
		case ACH_THE_NECROPOLIS:
			return TextManager.GetText("achievement_description_52");
		default:
			return string.Empty;
		}
	}
	
	/// <summary>
	/// Returns an icon name rather than localized text. Names mostly mirror the lower-cased key,
	/// but not always: ACH_HERO gives ach_the_hero, and the character keys give role names, such as
	/// ACH_HALFARUS giving ach_the_bowman. Unknown keys return string.Empty.
	/// </summary>
	public static string getIcon(string key)
	{
		switch(key)
		{
		case ACH_THE_TEAM:
			return "ach_the_team";
		case ACH_THE_EXPERT:
			return "ach_the_expert";
		case ACH_THE_TENSION:
			return "ach_the_tension";
		case ACH_THE_DEAL:
			return "ach_the_deal";
		case ACH_THE_BORROW:
			return "ach_the_borrow";
		case ACH_THE_TRAITOR:
			return "ach_the_traitor";
		case ACH_THE_JESTER:
			return "ach_the_jester";
		case ACH_THE_MENESTREL:
			return "ach_the_menestrel";
		case ACH_THE_INCORRUPTIBLE:
			return "ach_the_incorruptible";
		case ACH_THE_CORRUPTIBLE:
			return "ach_the_corruptible";
		case ACH_THE_MATRIX:
			return "ach_the_matrix";
		case ACH_THE_BEST:
			return "ach_the_best";
		case ACH_THE_KNIGHT:
			return "ach_the_knight";
		case ACH_THE_WOLF:
			return "ach_the_wolf";
		case ACH_THE_BARBARIAN:
			return "ach_the_barbarian";
		case ACH_THE_PLAYER:
			return "ach_the_player";
		case ACH_THE_WEAPON:
			return "ach_the_weapon";
		case ACH_THE_ARMOR:
			return "ach_the_armor";
		case ACH_THE_EXPLORER:
			return "ach_the_explorer";
		case ACH_THE_CURIOUS:
			return "ach_the_curious";
		case ACH_THE_INSOMNIAC:
			return "ach_the_insomniac";
		case ACH_THE_ACCIDENT:
			return "ach_the_accident";
		case ACH_HERO:
			return "ach_the_hero";
		case ACH_THE_PHILANTHROPIST:
			return "ach_the_philanthropist";
		case ACH_THE_ROBBER:
			return "ach_the_robber";
		case ACH_THE_CONTENT:
			return "ach_the_content";
		case ACH_THE_VICTORY:
			return "ach_the_victory";
		case ACH_THE_DIFFICULTY:
			return "ach_the_dificulty";
		case ACH_THE_END:
			return "ach_the_end";
		case ACH_THE_LIEUTNANT:
			return "ach_the_lieutnant";
		case ACH_THE_COMMAND:
			return "ach_the_command";
		case ACH_THE_EGG:
			return "ach_the_egg";
		case ACH_THE_COMBO:
			return "ach_the_combo";
		case ACH_THE_CAUSE:
			return "ach_the_cause";
		case ACH_THE_FOUR_END:
			return "ach_the_four_end";

		case ACH_HALFARUS:
			return "ach_the_bowman";
		case ACH_DARION:
			return "ach_the_spearman";
		case ACH_MELEDAR:
			return "ach_the_crossbowman";
		case ACH_THEOGAL:
			return "ach_the_paladin";
		case ACH_MELIC:
			return "ach_the_standard_bearer";
		case ACH_JEDA:
			return "ach_the_assassin";
		case ACH_VELANA:
			return "ach_the_alchemist";
		case ACH_ZOE:
			return "ach_the_scout";
		case ACH_ERUS:
			return "ach_the_wizard";
		case ACH_MALDA:
			return "ach_the_druid";
		case ACH_THE_SKELETON_KING:
			return "ach_the_liche";
		case ACH_THE_VAMPIRE:
			return "ach_the_vampire";
		case ACH_THE_NECROPOLIS:
			return "ach_the_necropolis";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Chooses the locked-state icon. The fifteen keys listed get ach_lock_purple, and every other
	/// key, known or not, gets ach_the_lock.
	/// </summary>
	public static string getIconLock(string key)
	{
		switch(key)
		{
		case ACH_THE_MATRIX:
		case ACH_HALFARUS:
		case ACH_DARION:
		case ACH_MELEDAR:
		case ACH_THEOGAL:
		case ACH_MELIC:
		case ACH_JEDA:
		case ACH_VELANA:
		case ACH_ZOE:
		case ACH_ERUS:
		case ACH_MALDA:
		case ACH_HERO:
		case ACH_THE_SKELETON_KING:
		case ACH_THE_VAMPIRE:
		case ACH_THE_NECROPOLIS:
			return "ach_lock_purple";
		default:
			return "ach_the_lock";
			
		}
		
		
	}

	/// <summary>
	/// The engine clears its side first, then the profile's list is emptied. savePersistant is
	/// called only after the clear, so whatever it saves sees the emptied list.
	/// </summary>
	public void resetAll()
	{
		engine.reset();
		ProfileSettings.GetInstance().achievements.Clear();
		Singleton<GameSave>.Instance.savePersistant();
	}
}

/// <summary>
/// Steam backend: unlocks and resets go through SteamUserStats, and the UI call opens the Steam
/// overlay's achievements page.
/// </summary>
public class AchievementSteam : AchievementEngine
{
	public AchievementSteam()
	{
	}
	
	public override void unlock(string achievement)
	{
		// Keys missing from the inherited achievementsAvailable collection are ignored, so the
		// profile can hold achievements that never reach Steam.
		if (!achievementsAvailable.Contains(achievement))
			return;
		
		SteamUserStats.SetAchievement(achievement);
		// SetAchievement only changes the locally cached stats. StoreStats sends them to Steam so
		// the unlock is kept on the server.
		SteamUserStats.StoreStats();
	}
	
	public override void refresh(string achievement)
	{
	}
	
	public override void reset(string achievement)
	{
		SteamUserStats.ClearAchievement(achievement);
	}
	
	public override void reset()
	{
		// The true argument makes Steam reset achievements as well as stats.
		SteamUserStats.ResetAllStats(true);
	}
	
	public override void showAchievementUI()
	{
		SteamFriends.ActivateGameOverlay("Achievements");
	}
}
