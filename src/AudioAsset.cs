/*
 * Wraps one FMOD Studio event for a GameObject. Start copies the event path and name from the
 * FMODAsset. init or CacheEventInstance then fetches the event instance from FMOD_StudioSystem and
 * passes this wrapper to every AudioParam on the same GameObject. play places the event at a
 * GameObject's 3D attributes and starts it, and Update keeps following that object and updates the
 * AudioParams each frame. When GameConfig.DISABLE_SOUND is set, most methods return before
 * touching FMOD.
 */
using UnityEngine;

// ReSharper disable once InconsistentNaming
[System.Serializable]
public class AudioAsset : MonoBehaviour
{
    /// <summary>
    /// Source of path and assetName, which settings copies; with no asset, CacheEventInstance
    /// fetches nothing and evt stays null.
    /// </summary>
    public FMODAsset asset;
    public string assetName;
    [System.NonSerialized]
    [DoNotSerialize]
    public FMOD.Studio.EventInstance evt;
    public string path;
    [System.NonSerialized]
    [DoNotSerialize]
    public bool isPlaying;

    [System.NonSerialized]
    [DoNotSerialize]
    public GameObject linkedGameObject;

    public bool needInCamera = true;

    public void Start()
    {
        if (GameConfig.DISABLE_SOUND)
        {
            return;
        }
        settings();
    }

    public void settings()
    {
		if (asset == null)
		{
            return;
		}
		path = asset.path;
		assetName = asset.name;
	}

	public virtual bool init()
	{
		if (GameConfig.DISABLE_SOUND)
		{
			return false;
		}
		CacheEventInstance();

        AudioParam[] list = GetComponents<AudioParam>();
        foreach (AudioParam param in list)
        {
            param.init(this);
        }
		return true;
	}

	public void CacheEventInstance()
	{
		if (asset == null)
		{
			return;
		}
		// The instance is fetched once, so repeated calls keep using the same event and its
		// parameter state.
		if (evt != null)
		{
			return;
		}

        evt = FMOD_StudioSystem.instance.GetEvent(asset.path);
        
        AudioParam[] list = GetComponents<AudioParam>();
        foreach (AudioParam param in list)
        {
            param.init(this);
        }
	}

    public void play()
    {
        play(gameObject);
    }

    public void play(GameObject go)
    {
        if (GameConfig.DISABLE_SOUND)
        {
            return;
        }
		if (evt == null)
		{
			GameConfig.DebugLogSound("Audio : evt null");
			return;
		}
        isPlaying = true;
        FMOD.Studio.ATTRIBUTES_3D attributes = FMOD.Studio.UnityUtil.to3DAttributes(go);
        // Depth is flattened to the z = 0 plane, so the GameObject's z never affects the event's
        // 3D position.
        attributes.position.z = 0.0f;
        evt.set3DAttributes(attributes);
        evt.start();

		// Stored so that Update keeps moving the sound with this object after it has started.
		linkedGameObject = go;
	}

	public void stop()
	{
		if (GameConfig.DISABLE_SOUND)
		{
			return;
		}
		if (evt == null)
		{
			return;
		}
		isPlaying = false;
        // Rewinds the timeline before the fade-out stop.
        evt.setTimelinePosition(0) ;
        evt.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    }

	public void changeParam(string paramName, float value)
	{
		if (GameConfig.DISABLE_SOUND)
		{
			return;
		}
		if (evt == null)
		{
			GameConfig.DebugLogSound("Audio : evt null");
			return;
		}
		GameConfig.DebugLogSound("Audio : changeParam : " + paramName + " value : " + value);
		FMOD.Studio.ParameterInstance instanceParmeter;
		evt.getParameter(paramName, out instanceParmeter);
		// A parameter name the event lacks leaves no instance, so the call does nothing.
		if (instanceParmeter == null)
		{
			return;
		}
		instanceParmeter.setValue(value);
	}

	public void keyOFF()
	{
		if (GameConfig.DISABLE_SOUND)
		{
			return;
		}
		if (evt == null)
		{
			GameConfig.DebugLogSound("Audio : evt null");
			return;
		}
		GameConfig.DebugLogSound("Audio : keyOFF");
		FMOD.Studio.CueInstance instanceCUE;
		// Only events that define a cue named KeyOFF react; for the others nothing is triggered.
		evt.getCue("KeyOFF", out instanceCUE);
		if (instanceCUE != null)
		{
			instanceCUE.trigger();
		}
    }

    void Update()
    {
		if (GameConfig.DISABLE_SOUND)
		{
			return;
		}
		if (evt == null)
        {
            return;
        }

        // Until play has linked a GameObject, Update neither moves the sound nor updates the
        // AudioParams.
        if (linkedGameObject == null)
            return;
        // update attribute of sound 3D
        FMOD.Studio.ATTRIBUTES_3D attributes = FMOD.Studio.UnityUtil.to3DAttributes(linkedGameObject);
        attributes.position.z = 0.0f;
        evt.set3DAttributes(attributes);

        // Parameters are updated after the position each frame, and the components are looked up
        // again every frame.
        AudioParam[] list = GetComponents<AudioParam>();
        foreach (AudioParam param in list)
        {
            param.update();
        }
    }
}
