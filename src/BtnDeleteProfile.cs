/*
 * Opens the delete-profile confirmation. It picks the in-game or menu options window by
 * GameConfig.inGame, hides that window's option content and shows its confirmation window.
 */
using UnityEngine;

public class BtnDeleteProfile : ButtonBump
{
	public override void OnClicked()
	{
		base.OnClicked();
		UIWindowOptions uIWindowOptions = null;
		uIWindowOptions = ((!GameConfig.inGame) ? Singleton<UIMenu>.Instance.windowOptions : UnitySingletonPersistent<UIGame>.Instance.windowOptions);
		uIWindowOptions.hideOption();
		uIWindowOptions.windowDeleteProfile.show();
	}
}
