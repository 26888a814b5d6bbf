/*
 * Menu button that plays the select sound and enters the NewGame state, which opens the new-game
 * window.
 */
using UnityEngine;

public class GuildMenuNewGame : UIBtnWide
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", gameObject);
	}

	public override void OnClicked() {
		base.OnClicked();
		
		GuildState.GetInstance().changeState(GuildState.State.NewGame);
	}

}
