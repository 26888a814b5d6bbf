/*
 * Back button that, only while the guild is in the HallOfFame state, hides the Hall of Fame window
 * and returns the guild to the main menu.
 */
using UnityEngine;

public class BtnCancelHallOfFame : ButtonBump
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", gameObject);
	}

	public override void OnClicked() {
		if (GuildState.GetInstance().currentState != GuildState.State.HallOfFame)	
			return;
		
		base.OnClicked();
		
		Singleton<UIMenu>.Instance.windowHallOfFame.hide();
		GuildState.GetInstance().changeState(GuildState.State.MainMenu);
	}
}
