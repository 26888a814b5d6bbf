// Stand-in for the Unity engine (UnityEngine): plain enums (numeric values as in Unity 4)
using System;

namespace UnityEngine
{
	public enum CursorMode { Auto = 0 }

	[Flags]
	public enum HideFlags { HideAndDontSave = 13 }

	public enum KeyCode
	{
		None = 0, Tab = 9, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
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
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }
}
