// Stand-in for FMOD Studio's Unity component FMOD_StudioSystem (audio): holds the studio system; instance is created on first use (and again after a destroy), never null.
using UnityEngine;
using FMOD.Studio;

public class FMOD_StudioSystem : MonoBehaviour
{
	private static FMOD_StudioSystem sInstance;

	private FMOD.Studio.System system = new FMOD.Studio.System();

	/// <summary>Found or created on a hidden object kept across levels; recreated after it was destroyed.</summary>
	public static FMOD_StudioSystem instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = (FMOD_StudioSystem)FindObjectOfType(typeof(FMOD_StudioSystem));
				if (sInstance == null)
				{
					GameObject go = new GameObject("FMOD_StudioSystem");
					go.hideFlags = HideFlags.HideAndDontSave;
					DontDestroyOnLoad(go);
					sInstance = go.AddComponent<FMOD_StudioSystem>();
				}
			}
			return sInstance;
		}
	}

	public FMOD.Studio.System System
	{
		get { return system; }
	}

	/// <summary>A new instance of the event at path, every call.</summary>
	public EventInstance GetEvent(string path)
	{
		return new EventInstance(path);
	}
}
