using UnityEngine;

/// <summary>
/// Pause-menu button that closes the in-game menu after the base click handling.
/// </summary>
public class UIMenuIngameBtnReturnGame : UIBtnWide
{
	public override void OnClicked()
	{
		base.OnClicked();

		UnitySingletonPersistent<UIMenuIngame>.Instance.hide();
	}
}
