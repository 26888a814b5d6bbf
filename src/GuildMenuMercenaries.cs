/*
 * Menu button that enters the Mercenaries state and sets its own label colors for the disabled,
 * enabled and released looks.
 */
using UnityEngine;

public class GuildMenuMercenaries : UIBtnWide
{
	public override void OnClicked() {
		base.OnClicked();

		GuildState.GetInstance().changeState(GuildState.State.Mercenaries);
	}

	public override void updateTextColor (bool isOver) {
		if (!isEnabled) {
			// Disabled look: grey text at 127/255 on each channel, with a white outline.
			label.color = new Color(127 / 255f, 127 / 255f, 127 / 255f, 1);
			label.effectColor = new Color(1, 1, 1, 1);
		} else {
			label.color = new Color(1, 1, 1, 1f);
			label.effectColor = new Color(64 / 255f, 36 / 255f, 10 / 255f, 1f);

		}
	}

	protected override void OnPress (bool isDown) {
		base.OnPress(isDown);

		// On release the enabled colors swap places: the text takes the outline color (64,36,10)
		// and the outline turns white.
		if (isDown == false) {
			label.color = new Color(64 / 255f, 36 / 255f, 10 / 255f, 1f);
			label.effectColor = new Color(1, 1, 1, 1f);
		}
	}
}
