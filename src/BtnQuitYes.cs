/*
 * Quit-dialog Yes button. It runs the base click, then asks Unity to close the application.
 */
using UnityEngine;

public class BtnQuitYes : ButtonBump
{
	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", base.gameObject);
	}

	public override void OnClicked()
	{
		base.OnClicked();
		Application.Quit();
	}
}
