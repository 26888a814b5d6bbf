/*
 * Quit button that is active only on desktop and Android.
 */
using UnityEngine;

public class GuildMenuQuit : UIBtnWide
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_leave", gameObject);
	}

	public override void Start() {
		base.Start();

		if (DeviceUtils.isDesktop()) {
			gameObject.SetActive(true);
			return;
		} else if (Application.platform == RuntimePlatform.Android) {
			gameObject.SetActive(true);
			return;
		}
		gameObject.SetActive(false);
	}
	
	public override void OnClicked() {
		base.OnClicked();
		
		// On desktop the click goes through the Quit state, which opens the quit window; on any
		// other platform the application quits at once.
		if (DeviceUtils.isDesktop()) {
			GuildState.GetInstance().changeState(GuildState.State.Quit);
		} else {
			Application.Quit();
		}
	}

}
