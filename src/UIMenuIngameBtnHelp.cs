/*
 * Pause-menu Help button: closes the menu, then dispatches the battle tutorial event while in
 * battle and the world-map tutorial event otherwise.
 */
using UnityEngine;

public class UIMenuIngameBtnHelp : UIBtnWide
{
	public override void OnClicked()
	{
		base.OnClicked();

		if (WorldMapState.GetInstance().isInBattle())
		{
			UnitySingletonPersistent<UIMenuIngame>.Instance.hide();
			HexaEvent tuto = new EventNPCTutoBattle();
			tuto.dispatch();
		}
		else
		{
			UnitySingletonPersistent<UIMenuIngame>.Instance.hide();
			HexaEvent tuto = new EventNPCTutoWorldMap();
			tuto.dispatch();
		}
	}
}
