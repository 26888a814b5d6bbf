/*
 * Options button that enters the Options state; at start, after the base setup, it calls
 * updateTextColor with true.
 */
using UnityEngine;

public class GuildMenuOptions : UIBtnWide
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", gameObject);
	}

	public override void Start() {
		base.Start();

		updateTextColor(true);
	}
	
	public override void OnClicked() {
		base.OnClicked();
		
		GuildState.GetInstance().changeState(GuildState.State.Options);
	}

}
