/*
 * Cancel button for the full-game window. In game it hides the UIGame window and runs
 * callbackCancel at once. In the menu it acts only in the GetFullGame state and defers the
 * callback and the return to the main menu until the slide-out completes.
 */
using UnityEngine;

public class BtnFullGameCancel : ButtonBump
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

		// This path has no state check, and the callback fires while the hide tween is still
		// running.
		if (GameConfig.inGame) {
			UnitySingletonPersistent<UIGame>.Instance.windowFullGame.hide();
			if (UnitySingletonPersistent<UIGame>.Instance.windowFullGame.callbackCancel != null) {
				UnitySingletonPersistent<UIGame>.Instance.windowFullGame.callbackCancel();
			}
			return;
		}

		if (GuildState.GetInstance().currentState != GuildState.State.GetFullGame)
			return;
		
		// Deferring both steps to the tween's completion keeps the main menu hidden until this
		// window has left the screen.
		Singleton<UIMenu>.Instance.windowFullGame.hide(() => {
			if (Singleton<UIMenu>.Instance.windowFullGame.callbackCancel != null) {
				Singleton<UIMenu>.Instance.windowFullGame.callbackCancel();
			}
			GuildState.GetInstance().changeState(GuildState.State.MainMenu);
		});
	}
}
