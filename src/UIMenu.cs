/*
 * Root of the main menu scene, holding the menu windows and the DLC purchase overlay. Awake builds
 * the options window from the desktop or touch prefab and puts it under anchorCenter. Start hides
 * the game manager and, half a second later, moves GuildState to Begin.
 */
using UnityEngine;

public class UIMenu : Singleton<UIMenu>
{
	public UIWindowMenu windowMenu;

	public UIWindowNewGame windowNewGame;

	public UIWindowOptions windowOptions;

	public UIWindowAchievements windowAchievements;

	public UIWindowHallOfFame windowHallOfFame;

	public UIWindowMercenaries windowMercenaries;

	public UIWindowCredits windowCredits;

	public UIWindowBiography windowBiography;

	public UIWindowQuit windowQuit;

	public UIWindowDLCNecropolis windowDLCNecropolis;

	public UIWindowFullGame windowFullGame;

	public GameObject anchorCenter;

	public GameObject overlayDLCBuy;

	public void Awake()
	{
		if (DeviceUtils.isDesktop())
		{
			// The layer is written into the prefab itself before instantiating, so the new
			// instance copies anchorCenter's layer.
			SetLayerOnAll(Singleton<AssetUIStore>.Instance.prefabWindowOptionPC, anchorCenter.layer);
			GameObject gameObject = Object.Instantiate(Singleton<AssetUIStore>.Instance.prefabWindowOptionPC) as GameObject;
			gameObject.transform.parent = anchorCenter.transform;
			windowOptions = gameObject.GetComponent<UIWindowOptions>();
			// The options window reuses the credits window's overlay sprite instead of owning one.
			windowOptions.overlay = windowCredits.overlay;
		}
		// If both isDesktop and isTouch are true, both prefabs are instantiated, and windowOptions
		// ends up referencing the touch one.
		if (DeviceUtils.isTouch())
		{
			SetLayerOnAll(Singleton<AssetUIStore>.Instance.prefabWindowOptionTouch, anchorCenter.layer);
			GameObject gameObject2 = Object.Instantiate(Singleton<AssetUIStore>.Instance.prefabWindowOptionTouch) as GameObject;
			gameObject2.transform.parent = anchorCenter.transform;
			windowOptions = gameObject2.GetComponent<UIWindowOptions>();
			windowOptions.overlay = windowCredits.overlay;
		}
		overlayDLCBuy.SetActive(false);
	}

	/// <summary>
	/// Passing true to GetComponentsInChildren includes inactive objects and the root's own
	/// Transform, so the whole hierarchy gets the layer.
	/// </summary>
	private static void SetLayerOnAll(GameObject obj, int layer)
	{
		Transform[] componentsInChildren = obj.GetComponentsInChildren<Transform>(true);
		foreach (Transform transform in componentsInChildren)
		{
			transform.gameObject.layer = layer;
		}
	}

	public void Start()
	{
		UnitySingletonPersistent<GameManager>.Instance.hide();
		// init is found by name through Invoke and runs 0.5 s later, so renaming init stops the
		// state change without any compile error.
		Invoke("init", 0.5f);
	}

	public void init()
	{
		GuildState.GetInstance().changeState(GuildState.State.Begin);
	}
}
