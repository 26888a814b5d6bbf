/*
 * Restore-purchases button, shown only where the platform engine can restore in-app purchases. A
 * click shows the DLC purchase overlay of the menu or in-game UI and starts the restore, with
 * hideOverlay as the callback that removes the overlay.
 */
using UnityEngine;

public class BtnRestoreInApp : ButtonBump
{
	public override void Start()
	{
		base.Start();
		// The button is deactivated first, so it stays hidden unless canRestoreInApp returns true.
		base.gameObject.SetActive(false);
		if (Singleton<PlatformLibrary>.Instance.engine.canRestoreInApp())
		{
			base.gameObject.SetActive(true);
		}
	}

	public override void OnClicked()
	{
		base.OnClicked();
		GameObject gameObject = null;
		gameObject = ((!GameConfig.inGame) ? Singleton<UIMenu>.Instance.overlayDLCBuy : UnitySingletonPersistent<UIGame>.Instance.overlayDLCBuy);
		gameObject.SetActive(true);
		Singleton<PlatformLibrary>.Instance.engine.restoreInApp(hideOverlay);
	}

	private void hideOverlay()
	{
		GameObject gameObject = null;
		gameObject = ((!GameConfig.inGame) ? Singleton<UIMenu>.Instance.overlayDLCBuy : UnitySingletonPersistent<UIGame>.Instance.overlayDLCBuy);
		gameObject.SetActive(false);
	}
}
