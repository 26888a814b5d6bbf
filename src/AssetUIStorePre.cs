/*
 * Runs first-scene startup. Awake picks the asset resolution and UI scale from screen DPI, memory
 * and width, then redirects four NGUI atlases to the matching resources. Start waits one frame and
 * additively loads the "InitFMOD" scene. AssetUIStore and AssetUIStoreMenu build asset names from
 * the tk2dSystem.CurrentPlatform value set here, so this Awake must run before they load anything.
 * isSmartphone is a separate helper that estimates the screen diagonal in inches.
 */
using UnityEngine;
using System.Collections;

public class AssetUIStorePre : MonoBehaviour {

	public UIAtlas contentUI;
	public UIAtlas structureUI;
	public UIAtlas story1UI;
	public UIAtlas story2UI;
	public Texture2D cursor;
	
	public SpriteRenderer logoMiraren;
	public SpriteRenderer logoChorus;
	
	public void Awake()
	{
		Camera.allCameras[0].backgroundColor = Color.white;
		
		logoMiraren.gameObject.SetActive(true);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		GameConfig.setDefaultResolution();
		

		Application.targetFrameRate = 60;

		
		// DPI_LOW = 100,  DPI_MED = 200, DPI_HIGH = 300
		// Ipad 1 = 132, Nexus = 264, I9000 = 233, I9100 520, Mini 167, Transformer = 149, Galaxy Tab S10 149, Iphone 1G = 160, I4 = 326, I5 = 326, Ipad 2 = 132, Ipad 3 = 264, Ipad 4 = 264, Ipad Mini = 163, Ipad Mini again = 326.S
		if (Screen.dpi >= 520)					// HD
		{ 
				// A DPI of 260 or more ends with the same result as the retina branch below:
				// platform "2x" and factor 2.0.
				tk2dSystem.CurrentPlatform = "2x";
				GameConfig.dpiFactor = 2.0f;
				
		}
		else if (Screen.dpi >= 260)				// retina
		{
				tk2dSystem.CurrentPlatform = "2x";
				GameConfig.dpiFactor = 2.0f;
				
		}
		else 									// low
		{
			tk2dSystem.CurrentPlatform = "1x";
			GameConfig.dpiFactor = 1.0f;				
		}
		
		
		if (DeviceUtils.isTouch())
		{
			// On touch devices reporting under 900 MB of memory, the "0.5x" assets replace the DPI
			// choice, while dpiFactor keeps its DPI-based value.
			if (SystemInfo.systemMemorySize < 900) // I9100
			{
				tk2dSystem.CurrentPlatform = "0.5x";
			}
		}
			
		Debug.Log("Resolution : " + Screen.width + "x" + Screen.height);
		Debug.Log("Dpi : " + Screen.dpi);
		Debug.Log("Memory : " + SystemInfo.systemMemorySize);
		Debug.Log("dpiFactor : " + GameConfig.dpiFactor);
		
		// overrideScreenResolution replaces the real width only when it is not the zero vector.
		int screenWidthCompare = Screen.width;
		
		if (GameConfig.overrideScreenResolution != Vector2.zero)
		{
			screenWidthCompare = (int) GameConfig.overrideScreenResolution.x;
		}
		
		
		// Take a width of 3200 at factor 2.0: the logical width is 1600, which is 200 over 1400.
		// The factor drops by 0.002 × 200 = 0.4 to 1.6, then is clamped up to the floor of 2.0 −
		// 0.3 = 1.7. A logical width of 1400 or less leaves the factor unchanged.
		if (screenWidthCompare / GameConfig.dpiFactor > 1400)
		{
			float unit = 0.002f;
			
			float dpiLimit = GameConfig.dpiFactor - 0.3f;
			
			GameConfig.dpiFactor = GameConfig.dpiFactor - (unit * ( (screenWidthCompare / GameConfig.dpiFactor) - 1400 ) );
			
			if (GameConfig.dpiFactor < dpiLimit)
			{
				GameConfig.dpiFactor = dpiLimit;
			}
		}
		
		if (DeviceUtils.isDesktop())
		{
		 	Cursor.SetCursor (cursor, Vector2.zero, CursorMode.Auto);	
		}

		Debug.Log("Atlas choose : " + tk2dSystem.CurrentPlatform);

		
		Resources.UnloadUnusedAssets();
		
		//change atlas UI
		
		GameObject uiObj = (GameObject) Resources.Load ("ngui/structure/Structure UI " + tk2dSystem.CurrentPlatform);
		// Each loaded object is used only for its UIAtlas component. That component becomes the
		// replacement, so widgets bound to the reference atlas draw from the platform-specific
		// one.
		structureUI.replacement  = uiObj.GetComponent<UIAtlas> ();
		
		uiObj = (GameObject) Resources.Load ("ngui/content/Content UI " + tk2dSystem.CurrentPlatform);
		contentUI.replacement  = uiObj.GetComponent<UIAtlas> ();
			
		uiObj = (GameObject) Resources.Load ("ngui/story1/Story1 UI " + tk2dSystem.CurrentPlatform);
		story1UI.replacement  = uiObj.GetComponent<UIAtlas> ();
		
		uiObj = (GameObject) Resources.Load ("ngui/story2/Story2 UI " + tk2dSystem.CurrentPlatform);
		story2UI.replacement  = uiObj.GetComponent<UIAtlas> ();
	}
	
	public void Start()
	{
		StartCoroutine(launch());
	}

	public static bool isSmartphone()
	{
		// Non-touch devices always return false. The pixel diagonal divided by DPI gives inches.
		// For example, 1920×1080 at 400 DPI is about 2203 px, which is 5.5 inches, so the result
		// is true. A reported DPI of 0 yields infinity and the result is false.
		if (DeviceUtils.isTouch())
		{
			float screenDiagonalSize = 0.0f;
			
			screenDiagonalSize = Mathf.Sqrt((Screen.width * Screen.width) + (Screen.height * Screen.height));
			
			screenDiagonalSize /= Screen.dpi;
			
			Debug.Log("Inches : " + screenDiagonalSize);
			
			if (screenDiagonalSize < 6)
			{
				return true;
			}
		}
		
		return false;
	}
	
   	public IEnumerator launch() {
		// Yielding once defers the additive scene load to the next frame.
		yield return 0;

		Application.LoadLevelAdditive("InitFMOD");
	}
}
