// Stand-in for SteamManager, the Steamworks.NET start-up component (sign-in/store service): the Steam client never starts here, so Initialized is always false.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
	public static bool Initialized
	{
		get { return false; }
	}
}
