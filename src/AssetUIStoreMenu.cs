/*
 * When the component wakes, points the menu background atlas at a resolution-specific atlas.
 * Desktop always uses the "2x" asset and other devices use the current tk2d platform suffix.
 */
using UnityEngine;

public class AssetUIStoreMenu : Singleton<AssetUIStoreMenu> {

	public UIAtlas backgroundUI;

	public void Awake()
	{
		Resources.UnloadUnusedAssets();
		
		GameObject backgroundObj;
		
		if (DeviceUtils.isDesktop())
		{
			backgroundObj = (GameObject) Resources.Load ("ngui/background/Background UI 2x");
			
		}
		else
		{
			backgroundObj = (GameObject) Resources.Load ("ngui/background/Background UI " + tk2dSystem.CurrentPlatform);
		}
		
		backgroundUI.replacement = backgroundObj.GetComponent<UIAtlas> ();
	}

	public override void OnDestroy()
	{
		backgroundUI = null;
				
		base.OnDestroy();
	}
}
