// Stand-in for the Unity engine (UnityEngine): plain enums (numeric values as in Unity 4)
using System;

namespace UnityEngine
{
	public enum CursorMode { Auto = 0 }

	[Flags]
	public enum HideFlags { HideAndDontSave = 13 }

	/// <summary>
	/// Unity names many more key codes; here other numbers cast but have no name.
	/// </summary>
	public enum KeyCode
	{
		None = 0, Tab = 9, Escape = 27, Space = 32,
		Alpha1 = 49, Alpha2, Alpha3, Alpha4,
		A = 97, I = 105, M = 109, Q = 113, W = 119, Z = 122,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightShift = 303, LeftShift = 304
	}

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public enum RuntimePlatform
	{
		OSXPlayer = 1, WindowsPlayer = 2,
		IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public enum SystemLanguage
	{
		Chinese = 6, Dutch = 9, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23,
		Polish = 27, Russian = 30, Spanish = 34
	}

	public enum TouchPhase { Began = 0, Ended = 3 }
}
