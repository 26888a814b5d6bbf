// Stand-in for Prime31 Google Play game services: GPGManager, PlayGameServices (sign-in service): nobody is signed in unless a test says so, so authentication and achievement unlocks report failure.
using System;

namespace Prime31
{
	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action<string, bool> unlockAchievementSucceededEvent;
		public static event Action<string, string> unlockAchievementFailedEvent;

		internal static void clear()
		{
			authenticationSucceededEvent = null;
			authenticationFailedEvent = null;
			unlockAchievementSucceededEvent = null;
			unlockAchievementFailedEvent = null;
		}

		internal static void raiseAuthentication(bool success, string text)
		{
			if (success) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(text); }
			else if (authenticationFailedEvent != null) authenticationFailedEvent(text);
		}

		internal static void raiseUnlock(string id, bool success)
		{
			if (success) { if (unlockAchievementSucceededEvent != null) unlockAchievementSucceededEvent(id, true); }
			else if (unlockAchievementFailedEvent != null) unlockAchievementFailedEvent(id, "Not signed in.");
		}
	}

	public static class PlayGameServices
	{
		/// <summary>Test setting: whether an authentication attempt succeeds. Default: it fails.</summary>
		public static bool signInSucceedsForTest = false;

		private static bool signedIn;

		public static void enableDebugLog(bool shouldEnable) { }

		public static void attemptSilentAuthentication() { authenticate(); }

		public static void authenticate()
		{
			signedIn = signInSucceedsForTest;
			GPGManager.raiseAuthentication(signedIn, signedIn ? "player" : "Sign-in failed: no Google Play services.");
		}

		public static bool isSignedIn() { return signedIn; }

		public static void showAchievements() { }

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			GPGManager.raiseUnlock(achievementId, signedIn);
		}

		/// <summary>Back to nobody signed in, and drops the event handlers.</summary>
		public static void resetForTest()
		{
			GPGManager.clear();
			signInSucceedsForTest = false;
			signedIn = false;
		}
	}
}
