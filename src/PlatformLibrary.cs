/*
 * Singleton that picks a PlatformEngine subclass from the build type in Start, initialises it, and
 * forwards Unity's Update and OnDestroy to it. engine is null until Start runs. The product ids
 * below are built from the config prefix, and the editor engine uses them as PlayerPrefs keys.
 */
using UnityEngine;
using Steamworks;

public class PlatformLibrary : Singleton<PlatformLibrary>
{
    public PlatformEngine engine;

	/// <summary>
	/// Static initialisers run once, so the ids are fixed at first use of the class.
	/// </summary>
	public static string INAPP_DLC_NECROPOLIS = GameConfig.PREFIX_PRODUCT_ID+".dlc.undeadundertakings";
	public static string INAPP_FULL_GAME = GameConfig.PREFIX_PRODUCT_ID+".fullgame";
	
	public PlatformLibrary ()
	{
	}
	
	public void Start ()
	{
		switch (GameConfig.buildType) {
            case GameConfig.BUILD_TYPE.STANDALONE:
                this.engine = new PlatformEngine();
                break;

            case GameConfig.BUILD_TYPE.MACAPPSTORE:
                this.engine = new PlatformMacAppStore();
                break;

            case GameConfig.BUILD_TYPE.STEAM:
                this.engine = new PlatformSteam();
                break;

            case GameConfig.BUILD_TYPE.TOUCH:
                // Touch builds choose by runtime platform. Any other platform, such as the editor
                // player, gets the base engine.
                if (Application.platform == RuntimePlatform.Android)
                    this.engine = new PlatformAndroid();
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    this.engine = new PlatformIOS();
                else
                    this.engine = new PlatformEngine();
                break;

            case GameConfig.BUILD_TYPE.AMAZON_MOBILE:
                this.engine = new PlatformEngine();
                break;

            case GameConfig.BUILD_TYPE.HUMBLE_BUNDLE:
                this.engine = new PlatformHumbleBundle();
                break;

            default:
                this.engine = new PlatformEngine();
                break;

        }

        // Guard so init always has an engine to call.
        if (this.engine == null) {
            this.engine = new PlatformEngine();
        }

        // Called once here. The Steam engine registers its Steam callback inside init.
        this.engine.init();


        Debug.Log("Platform engine  : " + this.engine.GetType());
	}

	
	void Update()
	{
        // The null check covers frames that run before Start has assigned an engine.
        if (this.engine != null)
            this.engine.Update();
    }
	
	public override void OnDestroy ()
	{
        // Forwarded so engines can release resources. The Steam engine shuts the Steam API down
        // here.
        if (this.engine != null)
            this.engine.OnDestroy();
    }
}
