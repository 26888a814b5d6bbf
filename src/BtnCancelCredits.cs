/*
 * Back button for the credits screen that, in the Credits state, hides the credits window, swaps
 * the music back to the title track and returns to the main menu.
 */
using UnityEngine;

public class BtnCancelCredits : ButtonBump
{
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", gameObject);
	}

	public override void OnClicked() {
		if (GuildState.GetInstance().currentState != GuildState.State.Credits)	
			return;

		base.OnClicked();
		Singleton<UIMenu>.Instance.windowCredits.hide();

		// Both tracks run on the GuildState object, where the Credits transition started the
		// credits music, so stop and play target that same object.
		UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone("music_credits", GuildState.GetInstance().gameObject);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("music_title", GuildState.GetInstance().gameObject);

		GuildState.GetInstance().changeState(GuildState.State.MainMenu);
	}
}
