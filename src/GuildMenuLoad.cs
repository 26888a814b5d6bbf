/*
 * Load button that enters the LoadGame state, and is disabled at start when GameSave reports no
 * saved game.
 */
using UnityEngine;

public class GuildMenuLoad : UIBtnWide
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", gameObject);
	}

	public override void Start() {
		base.Start();

		refresh();
	}

	/// <summary>
	/// This method only ever disables: if a save exists, it leaves isEnabled as it was.
	/// </summary>
	public void refresh () {
		if (!Singleton<GameSave>.Instance.hasGame()) {
			isEnabled = false;
			updateTextColor(true);
		}
	}

	// ===========================================================
	// Override Methods from Base Class
	// ===========================================================

	public override void OnClicked() {
		base.OnClicked();
		
		GuildState.GetInstance().changeState(GuildState.State.LoadGame);
	}

}
