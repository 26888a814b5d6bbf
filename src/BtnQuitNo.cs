/*
 * Quit-dialog No button. Only in the Quit state does it run the base click, hide the quit window
 * and return to MainMenu.
 */
using UnityEngine;

public class BtnQuitNo : ButtonBump
{
	public override void OnClicked()
	{
		if (GuildState.GetInstance().currentState == GuildState.State.Quit)
		{
			base.OnClicked();
			Singleton<UIMenu>.Instance.windowQuit.hide();
			GuildState.GetInstance().changeState(GuildState.State.MainMenu);
		}
	}
}
