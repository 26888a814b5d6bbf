using UnityEngine;

/// <summary>
/// Pause-menu button with its own leave sound that asks the game UI to save and quit.
/// </summary>
public class UIMenuIngameBtnSaveQuit : UIBtnWide
{
	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_leave", gameObject);
	}

	public override void OnClicked()
	{
		base.OnClicked();

		UnitySingletonPersistent<UIGame>.Instance.saveAndQuit();
	}
}
