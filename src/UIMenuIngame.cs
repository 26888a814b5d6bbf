/*
 * In-game pause menu. Start records each menu item's authored position and then hides the menu.
 * show enables or disables Save & Quit and Help from the world map's checks, moves each item 100
 * units below its recorded spot at zero alpha, tweens it back in with a delay that grows per item,
 * then shows the overlay and switches controller input to the pause interface. hide restores the
 * interface list that show saved, so each hide relies on an earlier show.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class UIMenuIngame : UnitySingletonPersistent<UIMenuIngame>
{
	public UISprite overlay;

	public UIMenuIngameBtnReturnGame btnReturnGame;
	public UIMenuIngameBtnSaveQuit btnSaveQuit;
	public UIMenuIngameBtnOptions btnOptions;
	public UIMenuIngameBtnHelp btnHelp;

	private List<ControllersManager.UserInterface> oldInterfaces;

	public List<GameObject> menuItems = new List<GameObject>();
	public List<Vector3> menuItemsPositions = new List<Vector3>();

	public void Start()
	{
		overlay.alpha = 0.75F;
		overlay.gameObject.SetActive(false);

		gameObject.SetActive(false);
		transform.localPosition = Vector3.zero;

		// Recorded once; show pairs menuItems and menuItemsPositions by index, so the two lists
		// must stay in the same order.
		foreach(GameObject item in menuItems)
		{
			menuItemsPositions.Add(item.transform.localPosition);
		}
	}

	public void toggle()
	{
		if (gameObject.activeSelf)
		{
			hide();
		}
		else
		{
			show();
		}
	}

	public void show()
	{
		gameObject.SetActive(true);
		transform.localPosition = Vector3.zero;

		if (WorldMap.GetInstance().canSave())
		{
			btnSaveQuit.isEnabled = true;
		}
		else
		{
			btnSaveQuit.isEnabled = false;
		}

		if (WorldMap.GetInstance().canHelp())
		{
			btnHelp.isEnabled = true;
		}
		else
		{
			btnHelp.isEnabled = false;
		}

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_main_menu_anim", gameObject);

		int index = 0;
		foreach(GameObject item in menuItems)
		{
			TweenParms parms = new TweenParms();
			parms.Prop("localPosition", menuItemsPositions[index]);
			parms.Ease(EaseType.EaseOutSine);
			// Item index 2 starts moving 0.2 + 2 × 0.05 = 0.3 seconds after show.
			parms.Delay(0.2f+index*0.05f);
			HOTween.To(item.transform, 0.1f, parms);

			item.GetComponent<UISprite>().alpha = 0;
			parms = new TweenParms();
			parms.Prop("alpha", 1f);
			parms.Delay(0.2f+index*0.05f);
			HOTween.To(item.GetComponent<UISprite>(), 0.1f, parms);

			// Moved after the tweens are set up; they start after their delay, from this lowered
			// spot toward the recorded position.
			item.transform.localPosition = new Vector3(0, menuItemsPositions[index].y - 100, 0);
			item.GetComponent<UIBtnWide>().updateTextColor(false);

			index++;
		}

		overlay.gameObject.SetActive(true);

		// Saved here so that hide can hand back whatever input interfaces were active before the
		// pause.
		oldInterfaces = Singleton<ControllersManager>.Instance.currentInterfaces;
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGamePause);
	}

	public void hide()
	{
		hide(true);
	}

	public void hide(bool hideOverlay)
	{
		gameObject.SetActive(false);
		if (hideOverlay)
		{
			overlay.gameObject.SetActive(false);
		}

		Singleton<ControllersManager>.Instance.setInterfaces(oldInterfaces, true);
	}
}
