/*
 * Apply button of the options window. After the base click handling, it applies settings on the
 * in-game options window when GameConfig.inGame is set, and on the menu one otherwise.
 */
using UnityEngine;

public class BtnApply : ButtonBump
{
	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", base.gameObject);
	}

	public override void OnClicked()
	{
		base.OnClicked();
		if (GameConfig.inGame)
		{
			UnitySingletonPersistent<UIGame>.Instance.windowOptions.applySettings();
		}
		else
		{
			Singleton<UIMenu>.Instance.windowOptions.applySettings();
		}
	}
}
