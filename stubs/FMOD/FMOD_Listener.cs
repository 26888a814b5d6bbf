// Stand-in for FMOD Studio's Unity components FMOD_Listener and FMODAsset (audio): the listener loads no banks; the asset names an event path.
using UnityEngine;

public class FMOD_Listener : MonoBehaviour
{
	/// <summary>FMOD loads its banks here; there are none to load.</summary>
	protected virtual void OnEnable()
	{
	}
}

public class FMODAsset : ScriptableObject
{
	public string path;
}
