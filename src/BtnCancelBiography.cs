/*
 * Back button that closes the biography window while the guild is in the Mercenaries state, and
 * leaves the guild state unchanged.
 */
using UnityEngine;

public class BtnCancelBiography : ButtonBump
{

	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", gameObject);
	}

	public override void OnClicked() {
		if (GuildState.GetInstance().currentState != GuildState.State.Mercenaries)	
			return;

		base.OnClicked();
		Singleton<UIMenu>.Instance.windowBiography.hide();
	}
}
