/*
 * Generic base for one persistent instance of T. Instance returns the cached object, or else an
 * existing T found in the scene, or else a new hidden GameObject carrying T. Awake makes its
 * GameObject survive scene loads, claims the slot if it is empty, and destroys any second copy.
 */
using UnityEngine;

public class UnitySingletonPersistent<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (UnitySingletonPersistent<T>._instance == null)
            {
                // The scene search runs only while the cache is empty, so later calls skip it.
                UnitySingletonPersistent<T>._instance = (UnityEngine.Object.FindObjectOfType(typeof(T)) as T);
                if (UnitySingletonPersistent<T>._instance == null)
                {
                    // HideAndDontSave keeps the created object out of the hierarchy and out of
                    // saved scenes.
                    UnitySingletonPersistent<T>._instance = (new GameObject
                    {
                        hideFlags = HideFlags.HideAndDontSave
                    }.AddComponent(typeof(T)) as T);
                }
            }
            return UnitySingletonPersistent<T>._instance;
        }
    }

    public static T GetInstance()
    {
        return UnitySingletonPersistent<T>.Instance;
    }

    public virtual void Awake()
    {
        // Runs before the duplicate check, so even a copy that is about to be destroyed is marked
        // to persist.
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        if (UnitySingletonPersistent<T>._instance == null)
        {
            UnitySingletonPersistent<T>._instance = (this as T);
        }
        else if (UnitySingletonPersistent<T>._instance != this)
        {
            // Destroys the whole GameObject of the duplicate, not just this component.
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
