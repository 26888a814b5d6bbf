using UnityEngine;

/// <summary>
/// Scene singleton: the instance is looked up on first use, and created on an empty GameObject when
/// the scene holds none. Unlike UnitySingletonPersistent it is not kept across levels, since these
/// objects belong to the scenes that Application.LoadLevel replaces, and it has no Awake, so the
/// subclasses' own Awake methods are the ones the engine calls.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so after a level change the new scene's
			// object is looked up again.
			if (Singleton<T>._instance == null)
			{
				Singleton<T>._instance = (UnityEngine.Object.FindObjectOfType(typeof(T)) as T);
				if (Singleton<T>._instance == null)
				{
					Singleton<T>._instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return Singleton<T>._instance;
		}
	}

	public static T GetInstance()
	{
		return Singleton<T>.Instance;
	}

	/// <summary>
	/// Overriders that skip base.OnDestroy still work: the field then holds a destroyed object,
	/// which counts as null on the next access.
	/// </summary>
	public virtual void OnDestroy()
	{
		if (Singleton<T>._instance == this)
		{
			Singleton<T>._instance = null;
		}
	}
}
