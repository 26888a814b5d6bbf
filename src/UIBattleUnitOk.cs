/*
 * Result-screen button with its own click sound and a SKIP or CLOSE state. A click does something
 * only when the button is enabled and the battle state is End, and then only in CLOSE, where it
 * closes the unit result panel.
 */
using UnityEngine;
using System;

public class UIBattleUnitOk : ButtonBump
{
	public enum STATE
	{
		SKIP,
		CLOSE,
	}

	public STATE currentState;

	public UILabel titleBtn;

	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_back", gameObject);
	}

	public void changeState(STATE state)
	{
		currentState = state;
		if (state == STATE.SKIP)
		{
            titleBtn.text = TextManager.GetText("ui_skip").ToUpper();
		}
		if (state == STATE.CLOSE)
		{
			titleBtn.text = TextManager.GetText("ui_close").ToUpper();
		}

        titleBtn.text = TextManager.GetText("event_choice_continue").ToUpper();
	}

    public override void OnClicked()
	{
        base.OnClicked();

        if (!isEnabled)
        {
            return;
        }

		// Clicks made before the battle reaches its End state are ignored.
		if (Singleton<BattleState>.Instance.currentState != BattleState.State.End)
		{
			return;
		}

		if (currentState == STATE.CLOSE)
		{
			UnitySingletonPersistent<BattleUI>.Instance.uiBattleUnit.close();
			return;
		}
	}
}
