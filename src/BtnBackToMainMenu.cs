/*
 * Back button of the new-game window. Only in the NewGame state does it run the base click, hide
 * that window and switch to MainMenu; in other states a click does nothing.
 */
using UnityEngine;

public class BtnBackToMainMenu : ButtonBump
{
	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", base.gameObject);
	}

	public override void OnClicked()
	{
		if (GuildState.GetInstance().currentState == GuildState.State.NewGame)
		{
			base.OnClicked();
			Singleton<UIMenu>.Instance.windowNewGame.hide();
			GuildState.GetInstance().changeState(GuildState.State.MainMenu);
		}
	}
}
