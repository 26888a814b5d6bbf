/*
 * Back button that, only while the guild is in the Achievements state, hides the achievements
 * window and returns the guild to the main menu.
 */
using UnityEngine;

public class BtnCancelAchievement : ButtonBump
{

	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", gameObject);
	}

	public override void OnClicked() {
		if (GuildState.GetInstance().currentState != GuildState.State.Achievements)	
			return;
		
		base.OnClicked();
		
		Singleton<UIMenu>.Instance.windowAchievements.hide();
		GuildState.GetInstance().changeState(GuildState.State.MainMenu);
	}
}
