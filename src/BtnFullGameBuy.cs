/*
 * Purchase button for the full game that labels itself with the platform engine's buy text. On
 * click it shows the same overlayDLCBuy object used by the DLC button and starts the purchase,
 * passing hideOverlay as the callback.
 */
using UnityEngine;

public class BtnFullGameBuy : ButtonBump
{
	public UILabel txtBuyBtn;
	
	public override void Awake () {
		base.Awake();
		txtBuyBtn.text = Singleton<PlatformLibrary>.Instance.engine.txtBuyFullGame();
	}
	
	/// <summary>
	/// Refreshes the label on every activation, because Awake runs only once.
	/// </summary>
	void OnEnable () {
		txtBuyBtn.text = Singleton<PlatformLibrary>.Instance.engine.txtBuyFullGame();
	}

	// ===========================================================
	// Public Methods
	// ===========================================================

	public override void OnClicked () {
		base.OnClicked ();

		GameObject overlay = null;
		if (GameConfig.inGame)
			overlay = UnitySingletonPersistent<UIGame>.Instance.overlayDLCBuy;
		else
			overlay = Singleton<UIMenu>.Instance.overlayDLCBuy;

		overlay.SetActive(true);

		Singleton<PlatformLibrary>.Instance.engine.buyFullGame(hideOverlay);
	}

	/// <summary>
	/// Re-reads GameConfig.inGame when called, so it clears the overlay of whichever UI is current
	/// at that moment.
	/// </summary>
	void hideOverlay () {
		GameObject overlay = null;
		if (GameConfig.inGame)
			overlay = UnitySingletonPersistent<UIGame>.Instance.overlayDLCBuy;
		else
			overlay = Singleton<UIMenu>.Instance.overlayDLCBuy;

		overlay.SetActive(false);
	}
}
