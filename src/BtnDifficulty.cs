/*
 * Difficulty choice on the new-game screen. In the NewGame state, a click stores this button's
 * difficulty and the new-game window's pre-order DLC choice, then moves the state to LaunchGame.
 */
using UnityEngine;

public class BtnDifficulty : ButtonBump
{
	public GameConfig.Difficulty difficulty;

	public GameObject lockSprite;

	public void setEnabled(bool value)
	{
		isEnabled = value;
		if (lockSprite != null)
		{
			// The lock sprite is optional; when assigned, it is shown exactly while the button is
			// disabled.
			lockSprite.SetActive(!isEnabled);
		}
	}

	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", base.gameObject);
	}

	public override void OnClicked()
	{
		if (GuildState.GetInstance().currentState == GuildState.State.NewGame)
		{
			// Only clickSound runs here, not base.OnClicked, and clicks outside NewGame are
			// ignored.
			clickSound();
			GuildState.GetInstance().currentDifficulty = difficulty;
			Player.GetInstance().isHeroDLCActivated = Singleton<UIWindowNewGame>.Instance.usePreOrderDLC;
			GuildState.GetInstance().changeState(GuildState.State.LaunchGame);
		}
	}
}
