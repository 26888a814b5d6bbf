/*
 * Main-menu state machine for the guild screen. Buttons and windows call changeState, which
 * records the state and runs that state's window, music or game-start work. It then reports the
 * state to UIGame and UINotification. If nextState was changed in the meantime, changeState
 * recurses into that new state. currentDifficulty is copied to the player on LaunchGame. The
 * launchQuest overloads work out the floor and hand over to GameManager.
 */
using UnityEngine;

public class GuildState : MonoBehaviour {
	public enum State {
		Begin,
		MainMenu,
		NewGame,
		LoadGame,
		LaunchGame,
		Options,
		HallOfFame,
		Achievements,
		Mercenaries,
		Credits,
		Quit,
		GetDLCNecropolis,
		GetFullGame,
	}

	/// <summary>
	/// Not serialized, so each run starts at the enum default, Begin.
	/// </summary>
	[System.NonSerialized]
	public State currentState;
	[System.NonSerialized]
	public State nextState;

	public GameConfig.Difficulty currentDifficulty;

	/// <summary>
	/// Searched by tag on every call; FindGameObjectWithTag returns null when no object carries the
	/// Guild tag, and the chained GetComponent would then throw.
	/// </summary>
	public static GuildState GetInstance() {
		return GameObject.FindGameObjectWithTag("Guild").GetComponent<GuildState>();
	}

	public void changeState(State state) {
		currentState = state;
		nextState = state;

		GameConfig.DebugLog(state);

		switch(state) {
			// Begin is the full return to the menu. It turns off the in-game UIs, starts the title
			// music and reapplies the stored volume and effects levels. It clears inGame, checks
			// achievements and stores Steam stats only when Steam is initialized.
			case State.Begin :
				UnitySingletonPersistent<UIGame>.Instance.gameObject.SetActive(false);
				UnitySingletonPersistent<BattleUI>.Instance.gameObject.SetActive(false);

				UnitySingletonPersistent<AudioManager>.Instance.playStandalone("music_title", gameObject);

				GameConfig.changeVolume(GameConfig.getVolume());
				GameConfig.changeSoundFX(GameConfig.getSoundFX());

				GameConfig.inGame = false;

				Singleton<AchievementLibrary>.Instance.checkAchievements();

				if (SteamManager.Initialized) {
					Steamworks.SteamUserStats.StoreStats();
				}

				Singleton<UIMenu>.Instance.windowMenu.show();

				Singleton<PlatformLibrary>.Instance.engine.askForReview();
				break;

			case State.MainMenu :
				Singleton<UIMenu>.Instance.windowMenu.show();

				Singleton<PlatformLibrary>.Instance.engine.askForReview();
				break;

			case State.NewGame :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowNewGame.show();
				break;

			// Loading bypasses launchQuest: GameManager is told LoadQuest directly.
			case State.LoadGame :
				GameConfig.DebugLog("QUEST Load instance");

				UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone("music_title", gameObject);

				UnitySingletonPersistent<GameManager>.Instance.goInGame(GameConfig.QuestState.LoadQuest);
				break;

			case State.LaunchGame :
				Debug.Log("New Game : New Seed " + RandomConfig.seed);

				// The player is reset before the difficulty is copied in, so the reset can't
				// overwrite the chosen difficulty.
				Singleton<GameSave>.Instance.deleteGame();

				Player.GetInstance().reset();
				Player.GetInstance().currentDifficulty = currentDifficulty;

				if (SteamManager.Initialized) {
					string difficulty = "NORMAL";
					if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal) {
						difficulty = "EASY";
					}
					Steamworks.SteamUserStats.SetStat("NEW_GAME_" + difficulty, 1);
				}

				// reset all worlds
				WorldFloorStore.GetInstance().newWorld();

				// A fresh run starts on floor 1 unless the quest's floorNb overrides it.
				launchQuest(new QuestFloorBegin(), true, 1);
				break;
	
			case State.Options :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowOptions.show();
				break;

			case State.GetDLCNecropolis :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowDLCNecropolis.show();
				break;

			case State.GetFullGame :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowFullGame.show();
				break;

			case State.Credits :
				UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone("music_title", gameObject);
				UnitySingletonPersistent<AudioManager>.Instance.playStandalone("music_credits", gameObject);
				
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowCredits.show();
				break;

			case State.Mercenaries :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowMercenaries.show();
				break;

			case State.Achievements :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowAchievements.show();
				break;

			case State.HallOfFame :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowHallOfFame.show();
				break;

			case State.Quit :
				Singleton<UIMenu>.Instance.windowMenu.hide();
				Singleton<UIMenu>.Instance.windowQuit.show();
				break;
		}

		// Sent after every case, once that case's work is done.
		UnitySingletonPersistent<UIGame>.Instance.setStateGuild(state);
		UnitySingletonPersistent<UINotification>.Instance.setStateGuild(state);

		// Both fields are set to the new state on entry, so they differ here only if code reached
		// during this call wrote a new nextState; the machine then moves straight into that state.
		if (nextState != currentState) {
			changeState(nextState);
		}
	}

	/// <summary>
	/// Moves to another quest within the current run, using GameManager's ChangeQuest mode.
	/// </summary>
	public void changeQuest(Quest quest) {

		launchQuest(quest, false);
	}

	/// <summary>
	/// Defaults to the floor after the current one: from idCurrentFloor 3, the quest starts on
	/// floor 4.
	/// </summary>
	public void launchQuest(Quest quest, bool newQuest) {
		int currentFloor = Player.GetInstance().idCurrentFloor + 1;
		launchQuest(quest, newQuest, currentFloor);
	}

	/// <summary>
	/// quest.setup runs first, so floorNb is read after it. A positive floorNb overrides the floor
	/// passed in: floorNb 5 beats currentFloor 2, while floorNb 0 keeps 2.
	/// </summary>
	public void launchQuest(Quest quest, bool newQuest, int currentFloor) {
		quest.setup();
		WorldFloorStore.GetInstance().currentQuest = quest;

		if (quest.floorNb > 0) {
			currentFloor = quest.floorNb;
		}

		GameSave.idCurrentFloor = currentFloor;
		Player.GetInstance().idCurrentFloor = currentFloor;

		// pattern generation needs to be done after floor change and set
		WorldFloorStore.GetInstance().currentQuest.setupPattern();

		// The title music is stopped on every quest launch, whether new or continued.
		UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone("music_title", gameObject);

		if (newQuest) {
			UnitySingletonPersistent<GameManager>.Instance.goInGame(GameConfig.QuestState.NewQuest);
		} else {
			UnitySingletonPersistent<GameManager>.Instance.goInGame(GameConfig.QuestState.ChangeQuest);
		}
	}
}
