/*
 * Confirm button of the delete-profile dialog. It deletes the saved game, resets meta XP and boss
 * progress, and writes persistent data. It then closes the dialog and shows the option content of
 * the in-game or menu options window.
 */
using UnityEngine;

public class BtnDeleteProfileYes : ButtonBump
{
	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", base.gameObject);
	}

	public override void OnClicked()
	{
		base.OnClicked();
		UIWindowOptions uIWindowOptions = null;
		uIWindowOptions = ((!GameConfig.inGame) ? Singleton<UIMenu>.Instance.windowOptions : UnitySingletonPersistent<UIGame>.Instance.windowOptions);
		Singleton<GameSave>.Instance.deleteGame();
		MetaGame.GetInstance().resetXP();
		ProfileSettings.GetInstance().resetBoss();
		Singleton<GameSave>.Instance.savePersistant();
		uIWindowOptions.windowDeleteProfile.hide();
		uIWindowOptions.showOption();
	}
}
