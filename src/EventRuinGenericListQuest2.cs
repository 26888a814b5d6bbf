/*
 * Supplies the texts for a ruin quest whose result leads to a fight against a guard group, with
 * the reward chosen only after that fight is won.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGenericListQuest2 : EventQuest
{
	public override string txtIntro()
	{
		return TextManager.GetText("event_genruin_opt22");
	}

	public override string txtAccept()
	{
		return TextManager.GetText("event_genruin_opt22_res1a");
	}

	public override string txtDecline()
	{
		return TextManager.GetText("event_genruin_opt22_res1b");
	}

	public override string txtRes1()
	{
		return TextManager.GetText("event_genruin_opt22b");
	}

	public override string txtRes2()
	{
		return string.Empty;
	}

	public override void dispatchResult()
	{
		base.dispatchResult();
		var window = new UIEventConfig(this);
		options.Clear();
		// A fresh guard group is set as the opponent and the fight action becomes the quest's only
		// option before the choices are built.
		battleUnitGroup = new UnitGroupGuard();
		addOption(actFight);
		window.addChoices(false);
		window.txtDescription = txtRes1();
		UIGame.Instance.display(window);
	}
	
	public override void endFightWin()
	{
		base.endFightWin();
        chooseReward();
	}
}
