// Stand-in for Steamworks.NET (a sign-in/store service): no Steam client runs here, so every call answers as a client that is not running.
using System;

namespace Steamworks
{
	public struct AppId_t
	{
		internal uint m_AppId;

		public AppId_t(uint value) { m_AppId = value; }
	}

	/// <summary>Sent by Steam when a DLC finishes installing; never sent here.</summary>
	public struct DlcInstalled_t
	{
	}

	public enum EOverlayToStoreFlag
	{
		k_EOverlayToStoreFlag_AddToCartAndShow = 2,
	}

	/// <summary>A registered callback. Without a running client nothing is ever dispatched to it.</summary>
	public sealed class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		private Callback(DispatchDelegate func) { }

		public static Callback<T> Create(DispatchDelegate func) { return new Callback<T>(func); }
	}

	public static class SteamAPI
	{
		public static void Shutdown() { }
	}

	public static class SteamApps
	{
		/// <summary>No client: no language setting to report.</summary>
		public static string GetCurrentGameLanguage() { return string.Empty; }
	}

	public static class SteamFriends
	{
		/// <summary>No client: no overlay opens.</summary>
		public static void ActivateGameOverlay(string pchDialog) { }

		/// <summary>No client: the store overlay does not open and nothing is bought.</summary>
		public static void ActivateGameOverlayToStore(AppId_t nAppID, EOverlayToStoreFlag eFlag) { }
	}

	/// <summary>Without a client stats and achievements cannot be written: every call fails.</summary>
	public static class SteamUserStats
	{
		public static bool SetStat(string pchName, int nData) { return false; }

		public static bool StoreStats() { return false; }

		public static bool SetAchievement(string pchName) { return false; }

		public static bool ClearAchievement(string pchName) { return false; }

		public static bool ResetAllStats(bool bAchievementsToo) { return false; }
	}
}
