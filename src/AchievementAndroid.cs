/*
 * Connects the shared achievement list to Google Play Games on Android. authenticate subscribes
 * the sign-in and unlock callbacks, then starts sign-in, and a successful sign-in hands control to
 * AchievementLibrary's checkAchievements. unlock filters names against the achievementsAvailable
 * list inherited from AchievementEngine. It then sends the service id that replaceAchievement
 * gives for the name. A player who is not signed in gets the in-game Achievements state instead of
 * the service screen.
 */
using System;

public class AchievementAndroid : AchievementEngine
{
	public AchievementAndroid() : base() {
	}	
	/// <summary>
	/// Handlers are attached before either sign-in call, so a result raised by the silent attempt
	/// reaches them. Each call adds all four handlers again, so calling authenticate twice makes
	/// every callback run twice. The interactive authenticate call follows the silent attempt
	/// straight away and does not wait for its result.
	/// </summary>
	public override void authenticate() {
		UnityEngine.Debug.Log("authenticateLocalPlayer");
		Prime31.GPGManager.authenticationSucceededEvent += playerAuthenticated;
		Prime31.GPGManager.authenticationFailedEvent += playerFailedToAuthenticate;
		Prime31.GPGManager.unlockAchievementFailedEvent+=reportAchievementFailed;
		Prime31.GPGManager.unlockAchievementSucceededEvent+=reportAchievementFinished;
        Prime31.PlayGameServices.enableDebugLog(true);
		Prime31.PlayGameServices.attemptSilentAuthentication();
        Prime31.PlayGameServices.authenticate();
	}

	/// <summary>
	/// A successful sign-in is the only path here that reaches checkAchievements; userId is
	/// received but not stored.
	/// </summary>
	void playerAuthenticated( string userId )	{		
		UnityEngine.Debug.Log("playerAuthenticated");
        Singleton<AchievementLibrary>.Instance.checkAchievements();
    }

	/// <summary>
	/// Failure is only logged: nothing retries, and later unlock calls are still passed to the
	/// service.
	/// </summary>
	void playerFailedToAuthenticate( string error ) {
		UnityEngine.Debug.Log("playerFailedToAuthenticate: "+error);
	}

	
	/// <summary>
	/// A name missing from achievementsAvailable is dropped silently, so DLC names do nothing when
	/// the base constructor left them out.
	/// </summary>
	public override void unlock(string achievement) {			
		if ( !achievementsAvailable.Contains (achievement))
			return;

 		Prime31.PlayGameServices.unlockAchievement( replaceAchievement(achievement), true );
	}
	/// <summary>
	/// Only logs; newUnlock is ignored, so a first unlock and a repeat look the same here.
	/// </summary>
	void reportAchievementFinished( string identifier, bool newUnlock ) {
		UnityEngine.Debug.Log("reportAchievementFinished: "+identifier);
	}
	void reportAchievementFailed( string identifier, string error ) {
		UnityEngine.Debug.Log("reportAchievementFailed: "+error);
	}
	/// <summary>
	/// These overrides are empty, so refresh and both reset calls do nothing on this platform.
	/// </summary>
	public override void refresh(string achievement) {
	}
	/// <summary>
	/// When isSignedIn is false this opens the same in-game screen as AchievementEngine's default.
	/// </summary>
	public override void showAchievementUI() {
		if (!Prime31.PlayGameServices.isSignedIn()) {
			GuildState.GetInstance().changeState(GuildState.State.Achievements);
		} else {
			Prime31.PlayGameServices.showAchievements();
		}
	}

	public override void reset(string achievement) {
	}		
	public override void reset() {
	}		

	/// <summary>
	/// Matches by exact, case-sensitive comparison. A name with no branch, including null or a
	/// different casing such as ach_the_wolf, leaves realId as string.Empty, and that empty id is
	/// returned.
	/// </summary>
	public string replaceAchievement(string id){
		string realId=string.Empty;
		if (id=="ACH_THE_TEAM") {
			realId="CgkIrejgt4kUEAIQAg";
		} else if (id=="ACH_THE_EXPERT") {
			realId="CgkIrejgt4kUEAIQAw";
		} else if (id=="ACH_THE_TENSION") {
			realId="CgkIrejgt4kUEAIQBA";
		} else if (id=="ACH_THE_DEAL") {
			realId="CgkIrejgt4kUEAIQBQ";
		} else if (id=="ACH_THE_BEST") {
			realId="CgkIrejgt4kUEAIQBg";
		} else if (id=="ACH_THE_KNIGHT") {
			realId="CgkIrejgt4kUEAIQBw";
		} else if (id=="ACH_THE_WOLF") {
			realId="CgkIrejgt4kUEAIQCA";
		} else if (id=="ACH_THE_BARBARIAN") {
			realId="CgkIrejgt4kUEAIQCQ";
		} else if (id=="ACH_THE_PLAYER") {
			realId="CgkIrejgt4kUEAIQCg";
		} else if (id=="ACH_THE_WEAPON") {
			realId="CgkIrejgt4kUEAIQCw";
		} else if (id=="ACH_THE_ARMOR") {
			realId="CgkIrejgt4kUEAIQDA";
		} else if (id=="ACH_THE_EXPLORER") {
			realId="CgkIrejgt4kUEAIQDQ";
		} else if (id=="ACH_THE_CURIOUS") {
			realId="CgkIrejgt4kUEAIQDg";
		} else if (id=="ACH_THE_INSOMNIAC") {
			realId="CgkIrejgt4kUEAIQDw";
		} else if (id=="ACH_THE_ACCIDENT") {
			realId="CgkIrejgt4kUEAIQEA";
		} else if (id=="ACH_THE_PHILANTHROPIST") {
			realId="CgkIrejgt4kUEAIQEQ";
		} else if (id=="ACH_THE_ROBBER") {
			realId="CgkIrejgt4kUEAIQEg";
		} else if (id=="ACH_THE_CONTENT") {
			realId="CgkIrejgt4kUEAIQEw";
		} else if (id=="ACH_THE_VICTORY") {
			realId="CgkIrejgt4kUEAIQFA";
		} else if (id=="ACH_THE_DIFFICULTY") {
			realId="CgkIrejgt4kUEAIQFQ";
		} else if (id=="ACH_THE_END") {
			realId="CgkIrejgt4kUEAIQFg";
		} else if (id=="ACH_THE_LIEUTNANT") {
			realId="CgkIrejgt4kUEAIQFw";
		} else if (id=="ACH_THE_COMMAND") {
			realId="CgkIrejgt4kUEAIQGA";
		} else if (id=="ACH_THE_EGG") {
			realId="CgkIrejgt4kUEAIQGQ";
		} else if (id=="ACH_THE_COMBO") {
			realId="CgkIrejgt4kUEAIQGg";
		} else if (id=="ACH_THE_CAUSE") {
			realId="CgkIrejgt4kUEAIQGw";
		} else if (id=="ACH_THE_FOUR_END") {
			realId="CgkIrejgt4kUEAIQHA";
		} else if (id=="ACH_THE_MENESTREL") {
			realId="CgkIrejgt4kUEAIQHQ";
		} else if (id=="ACH_THE_BORROW") {
			realId="CgkIrejgt4kUEAIQHg";
		} else if (id=="ACH_THE_TRAITOR") {
			realId="CgkIrejgt4kUEAIQHw";
		} else if (id=="ACH_THE_INCORRUPTIBLE") {
			realId="CgkIrejgt4kUEAIQIA";
		} else if (id=="ACH_THE_CORRUPTIBLE") {
			realId="CgkIrejgt4kUEAIQIQ";
		} else if (id=="ACH_THE_MATRIX") {
			realId="CgkIrejgt4kUEAIQIw";
		} else if (id=="ACH_HALFARUS") {
			realId="CgkIrejgt4kUEAIQJA";
		} else if (id=="ACH_DARION") {
			realId="CgkIrejgt4kUEAIQJQ";
		} else if (id=="ACH_MELEDAR") {
			realId="CgkIrejgt4kUEAIQJg";
		} else if (id=="ACH_THEOGAL") {
			realId="CgkIrejgt4kUEAIQJw";
		} else if (id=="ACH_MELIC") {
			realId="CgkIrejgt4kUEAIQKA";
		} else if (id=="ACH_JEDA") {
			realId="CgkIrejgt4kUEAIQKQ";
		} else if (id=="ACH_VELANA") {
			realId="CgkIrejgt4kUEAIQKg";
		} else if (id=="ACH_ZOE") {
			realId="CgkIrejgt4kUEAIQKw";
		} else if (id=="ACH_ERUS") {
			realId="CgkIrejgt4kUEAIQLA";
		} else if (id=="ACH_MALDA") {
			realId="CgkIrejgt4kUEAIQLQ";
		} else if (id=="ACH_HERO") {
			realId="CgkIrejgt4kUEAIQLg";
		} else if (id=="ACH_THE_SKELETON_KING") {
			realId="CgkIrejgt4kUEAIQLw";
		} else if (id=="ACH_THE_VAMPIRE") {
			realId="CgkIrejgt4kUEAIQMA";
		} else if (id=="ACH_THE_NECROPOLIS") {
			realId="CgkIrejgt4kUEAIQMQ";
		} 
		return realId;
	}
}
