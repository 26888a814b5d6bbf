/*
 * Cancel button for the Necropolis DLC window, with two paths. In game it closes the UIGame window
 * at once. In the menu it closes the UIMenu window and returns to the main menu after the
 * slide-out. Either path runs the window's stored callbackCancel when one is set.
 */
using UnityEngine;

public class BtnDLCNecropolisCancel : ButtonBump
{
	// ===========================================================
	// Override Methods from Base Class
	// ===========================================================

	protected override void clickSound () {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", gameObject);
	}

	// ===========================================================
	// Public Methods
	// ===========================================================

	public override void OnClicked () {
		base.OnClicked ();

		// In game there is no state check, and the cancel callback runs straight away while the
		// window is still sliding out.
		if (GameConfig.inGame) {
			UnitySingletonPersistent<UIGame>.Instance.windowDLCNecropolis.hide();
			if (UnitySingletonPersistent<UIGame>.Instance.windowDLCNecropolis.callbackCancel != null) {
				UnitySingletonPersistent<UIGame>.Instance.windowDLCNecropolis.callbackCancel();
			}
			return;
		}

		if (GuildState.GetInstance().currentState != GuildState.State.GetDLCNecropolis)
			return;
		
		// The callback and the state change wait for the hide tween's OnComplete, so the main menu
		// is shown only after the window has slid away.
		Singleton<UIMenu>.Instance.windowDLCNecropolis.hide(() => {
			if (Singleton<UIMenu>.Instance.windowDLCNecropolis.callbackCancel != null) {
				Singleton<UIMenu>.Instance.windowDLCNecropolis.callbackCancel();
			}

			GuildState.GetInstance().changeState(GuildState.State.MainMenu);
		});
	}
}
