/*
 * Keeps global build and debug switches as static fields, and Awake overwrites some of them
 * according to buildType. Profile folders live under GameSave.getSaveGame() as profile plus
 * idProfile, with a persistant subfolder created on demand. Screen size, fullscreen and vertical
 * sync are stored in PlayerPrefs. Music and effect levels are kept in ProfileSettings and pushed
 * to FMOD buses by changeVolume and changeSoundFX.
 */
using UnityEngine;
using System.IO;

public class GameConfig : Singleton<GameConfig> {

	public const bool BUILD_FOR_DALTERIA = false;

	public enum BUILD_TYPE {
		STANDALONE = 0,
		STEAM = 1,
		MACAPPSTORE = 2,
		TOUCH = 3,
		AMAZON_MOBILE = 4,
		HUMBLE_BUNDLE = 5,
	}

	public enum Difficulty {
		Normal = 0,
		Hard = 1,
	}

	public enum FloorType {
		Campaign = 0,
		Town = 1,
		Mountain = 2,
		Ruin = 3,
		Castle = 4,
		Necropolis = 5,
		Dev = 6,
	}

	public enum QuestState {
		NewQuest = 0,
		LoadQuest = 1,
		ChangeQuest = 2,
	}

	public enum Simulate {
		None = 0,
		MouseKeyBoard = 1,
		Touch = 2,
		Console = 3,
	}

	/// <summary>
	/// Chooses the profile folder: an idProfile of 2 gives the save root followed by /profile2 in
	/// both getProfilePath and createProfile.
	/// </summary>
	public int idProfile;
	public QuestState questState;

	static public BUILD_TYPE buildType = BUILD_TYPE.TOUCH;
	static public Simulate simulateControl = Simulate.None;

	static public bool DEBUG_LOG_GENERAL = false;
	static public bool DEBUG_LOG_EVENT = true;
	static public bool DEBUG_LOG_SOUND = false;
	static public bool DEBUG_LIBRARIES = false;
	static public bool ACTIVE_LANGUAGE_POLISH = true;
	static public bool RESET_INAPP = false;
	static public bool DISABLE_STEAM = false;
	static public bool DISABLE_SOUND = false;
	static public bool DEBUG_STRING_KEY = true;
	static public bool ENEMY_LIFE_1 = false;
	static public bool INFINITE_GOLD = true;
	static public bool HAS_ENEMIES = true;
	static public bool UNLOCK_MERCENARIES = true;
	static public bool UNLOCK_MERCENARIES_BASE = true;
	static public bool HAS_DLC_NECROPOLIS = true;
	static public bool HAS_FULL_GAME = true;
	static public bool SHOW_INTRO = false;

	static public int nbItemInventory = 20;
	static public bool blockInput = true;
	static public Vector2 overrideScreenResolution = new Vector2(0f, 0f);
	static public float dpiFactor = 1f;
	static public bool inGame = false;
	static public bool gameReady = false;
	static public bool firstLoad = true;

	static public string PREFIX_PRODUCT_ID {
		get {
			return "com.renrirel.crowntakers";
		}
	}

	static public string GOOGLE_PLAY_LICENCE_KEY {
		get {
			return "YOUR_GOOGLE_PLAY_LICENCE_KEY";
		}
	}

	static public bool ACTIVE_INAPP_FULL_GAME {
		get {
			return false;
		}
	}

	static public void DebugLog( object message ) {
		if (DEBUG_LOG_GENERAL) {
			Debug.Log(message);
		}
	}

	static public void DebugLogSound( object message ) {
		if (DEBUG_LOG_SOUND) {
			Debug.Log(message);
		}
	}

	static public void DebugLogEvent( object message ) {
		if (DEBUG_LOG_EVENT) {
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Build types with no case here, AMAZON_MOBILE and HUMBLE_BUNDLE, keep the field defaults, so
	/// INFINITE_GOLD and UNLOCK_MERCENARIES stay true for them. Code that reads these flags before
	/// Awake runs also sees the defaults.
	/// </summary>
	public void Awake() {
		switch (buildType) {
		// STANDALONE only turns Steam off; the debug and gameplay flags keep their initial values.
		case BUILD_TYPE.STANDALONE:
			DISABLE_STEAM = true;
			break;
		case BUILD_TYPE.STEAM:
			DEBUG_LOG_EVENT = true;
			DEBUG_LOG_SOUND = false;
			DISABLE_STEAM = false;
			ENEMY_LIFE_1 = false;
			INFINITE_GOLD = false;
			UNLOCK_MERCENARIES = false;
			SHOW_INTRO = false;
			simulateControl = Simulate.None;
			break;
		case BUILD_TYPE.MACAPPSTORE:
			DEBUG_LOG_EVENT = false;
			DEBUG_LOG_SOUND = false;
			DISABLE_STEAM = true;
			ENEMY_LIFE_1 = false;
			INFINITE_GOLD = false;
			UNLOCK_MERCENARIES = false;
			SHOW_INTRO = false;
			simulateControl = Simulate.None;
			break;
		case BUILD_TYPE.TOUCH:
			DEBUG_LOG_EVENT = true;
			DEBUG_LOG_SOUND = false;
			DISABLE_STEAM = true;
			ENEMY_LIFE_1 = false;
			INFINITE_GOLD = false;
			UNLOCK_MERCENARIES = false;
			SHOW_INTRO = false;
			simulateControl = Simulate.None;
			break;
		}
	}

	/// <summary>
	/// Does nothing when the profile folder already exists, so the persistent save is written only
	/// for a new profile.
	/// </summary>
	public void createProfile() {
		string profilePath = GameSave.getSaveGame() + "/profile" + idProfile.ToString();
		// The path is built here rather than through getProfilePath, which would create the
		// folder before this check.
		if (!Directory.Exists(profilePath)) {
			Directory.CreateDirectory(profilePath);
			string persistantPath = getPersistantPath();
			Directory.CreateDirectory(persistantPath);
			Singleton<GameSave>.Instance.savePersistant();
		}
	}

	/// <summary>
	/// Creates the folder as a side effect, so calling this only to read the path leaves an empty
	/// profile folder on disk.
	/// </summary>
	public string getProfilePath() {
		string path = GameSave.getSaveGame() + "/profile" + idProfile.ToString();
		if (!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		return path;
	}

	public string getPersistantPath() {
		string path = getProfilePath() + "/persistant";
		if (!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		return path;
	}

	/// <summary>
	/// Touch devices keep their own resolution and vsync. Otherwise a saved width and height wins.
	/// With no saved pair, the last entry of Screen.resolutions is used, and because setResolution
	/// stores what it applies, that entry becomes the saved pair for later launches.
	/// </summary>
	static public void setDefaultResolution() {
		if (DeviceUtils.isTouch()) {
			return;
		}
		QualitySettings.vSyncCount = getVSync() ? 1 : 0;
		if (PlayerPrefs.HasKey("resolutionX") && PlayerPrefs.HasKey("resolutionY")) {
			Resolution resolution = new Resolution();
			resolution.width = PlayerPrefs.GetInt("resolutionX");
			resolution.height = PlayerPrefs.GetInt("resolutionY");
			setResolution(resolution);
			return;
		}
		setResolution(Screen.resolutions[Screen.resolutions.Length - 1]);
	}

	static public void setResolution( Resolution resolution ) {
		Screen.SetResolution(resolution.width, resolution.height, getFullscreen());
		PlayerPrefs.SetInt("resolutionX", resolution.width);
		PlayerPrefs.SetInt("resolutionY", resolution.height);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only stores the choice; the screen changes the next time setResolution passes getFullscreen
	/// to Screen.SetResolution.
	/// </summary>
	static public void setFullscreen( bool fullscreen ) {
		PlayerPrefs.SetInt("fullscreen", fullscreen ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A missing key counts as fullscreen; a stored 1 is true, and any other number, such as 0 or
	/// 2, is false.
	/// </summary>
	static public bool getFullscreen() {
		if (!PlayerPrefs.HasKey("fullscreen")) {
			return true;
		}
		int value = PlayerPrefs.GetInt("fullscreen");
		if (value == 1) {
			return true;
		}
		return false;
	}

	static public void setVSync( bool vSync ) {
		QualitySettings.vSyncCount = vSync ? 1 : 0;
		PlayerPrefs.SetInt("vSync", vSync ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Same reading rule as getFullscreen: no key means vsync on.
	/// </summary>
	static public bool getVSync() {
		if (!PlayerPrefs.HasKey("vSync")) {
			return true;
		}
		int value = PlayerPrefs.GetInt("vSync");
		if (value == 1) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores the level only; the mixer is unchanged until changeVolume is called with it.
	/// </summary>
	static public void setVolume( float volume ) {
		ProfileSettings.GetInstance().soundMusic = volume;
	}

	static public float getVolume() {
		return ProfileSettings.GetInstance().soundMusic;
	}

	static public void setSoundFX( float soundFX ) {
		ProfileSettings.GetInstance().soundFX = soundFX;
	}

	static public float getSoundFX() {
		return ProfileSettings.GetInstance().soundFX;
	}

	/// <summary>
	/// Sets one fader level on the music, ambience, SFX_VERB and Reverb buses. A bus that getBus
	/// does not return is skipped, and DISABLE_SOUND skips everything.
	/// </summary>
	static public void changeVolume( float value ) {
		if (DISABLE_SOUND) {
			return;
		}
		FMOD.Studio.System system = FMOD_StudioSystem.instance.System;

		FMOD.Studio.Bus musicBus;
		system.getBus("bus:/MUSIC", out musicBus);
		if (musicBus != null) {
			musicBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus ambienceBus;
		system.getBus("bus:/AMB", out ambienceBus);
		if (ambienceBus != null) {
			ambienceBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus sfxVerbBus;
		system.getBus("bus:/SFX_VERB", out sfxVerbBus);
		if (sfxVerbBus != null) {
			sfxVerbBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus reverbBus;
		system.getBus("bus:/Reverb", out reverbBus);
		if (reverbBus != null) {
			reverbBus.setFaderLevel(value);
		}
	}

	/// <summary>
	/// The UI, SKILLS, ATTACKS and FOOTSTEPS buses sit under bus:/SFX and are set as well, so the
	/// levels multiply. For example, 0.5 leaves those sounds at 0.25 overall, while sounds routed
	/// straight to SFX play at 0.5.
	/// </summary>
	static public void changeSoundFX( float value ) {
		if (DISABLE_SOUND) {
			return;
		}
		FMOD.Studio.System system = FMOD_StudioSystem.instance.System;

		FMOD.Studio.Bus sfxBus;
		system.getBus("bus:/SFX", out sfxBus);
		if (sfxBus != null) {
			sfxBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus uiBus;
		system.getBus("bus:/SFX/UI", out uiBus);
		if (uiBus != null) {
			uiBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus skillsBus;
		system.getBus("bus:/SFX/SKILLS", out skillsBus);
		if (skillsBus != null) {
			skillsBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus attacksBus;
		system.getBus("bus:/SFX/ATTACKS", out attacksBus);
		if (attacksBus != null) {
			attacksBus.setFaderLevel(value);
		}

		FMOD.Studio.Bus footstepsBus;
		system.getBus("bus:/SFX/FOOTSTEPS", out footstepsBus);
		if (footstepsBus != null) {
			footstepsBus.setFaderLevel(value);
		}
	}
}
