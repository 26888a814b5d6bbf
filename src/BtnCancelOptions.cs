/*
 * Cancel button of the options window. In game it asks UIGame to close the options and stops
 * there; from the menu it hides the options window and switches the state to MainMenu.
 */
using UnityEngine;

public class BtnCancelOptions : ButtonBump
{
	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", base.gameObject);
	}

	public override void OnClicked()
	{
		base.OnClicked();
		if (GameConfig.inGame)
		{
			UnitySingletonPersistent<UIGame>.Instance.closeOption();
			return;
		}
		Singleton<UIMenu>.Instance.windowOptions.hide();
		GuildState.GetInstance().changeState(GuildState.State.MainMenu);
	}
}
