/*
 * Menu button that moves the guild into the Credits state.
 */
using UnityEngine;

public class GuildMenuCredits : UIBtnWide
{
	public override void OnClicked() {
		base.OnClicked();

		GuildState.GetInstance().changeState(GuildState.State.Credits);
	}
}
