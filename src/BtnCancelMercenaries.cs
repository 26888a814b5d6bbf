/*
 * Back button that, only while the guild is in the Mercenaries state, hides the mercenaries window
 * and returns the guild to the main menu.
 */
using UnityEngine;

public class BtnCancelMercenaries : ButtonBump
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", gameObject);
	}

	public override void OnClicked() {
		if (GuildState.GetInstance().currentState != GuildState.State.Mercenaries)	
			return;
		
		base.OnClicked();
		
		Singleton<UIMenu>.Instance.windowMercenaries.hide();
		GuildState.GetInstance().changeState(GuildState.State.MainMenu);
	}
}
