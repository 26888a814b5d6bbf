/*
 * Supplies the texts of a quest offered in a nature location and, once the result is dispatched,
 * turns it into a fight against bandits. Winning the fight leads to the reward choice.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGenericListQuest1 : EventQuest
{
	public EventNatureGenericListQuest1()
	{
		
	}

	override public string txtIntro()
	{
		return TextManager.GetText("event_gennat_opt21");
	}
	
	override public string txtAccept()
	{
		return TextManager.GetText("event_gennat_opt21_res1a");
	}
	
	override public string txtDecline()
	{
		return TextManager.GetText("event_gennat_opt21_res1b");
	}
	
	override public string txtRes1()
	{
		return TextManager.GetText("event_gennat_opt21b");
	}
	
	override public string txtRes2()
	{
		// This quest has no second result text.
		return string.Empty;
	}
	
	override public string txtQuestAccept()
	{
		return TextManager.GetText("event_choice_accept");
	}
	
	override public string txtQuestDecline()
	{
		return TextManager.GetText("event_choice_ignore");
	}
	
	override public void dispatchResult()
	{
		base.dispatchResult();

		var uievtconf = new UIEventConfig(this);
		// Options are cleared first, so actFight, against the bandit group set just before, is the
		// only choice shown.
		options.Clear();
		battleUnitGroup = new UnitGroupBandits();
		addOption(actFight);
		uievtconf.addChoices(false);
		uievtconf.txtDescription = txtRes1();
		UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
	}

	override public void endFightWin()
	{
		base.endFightWin();
		chooseReward();
	}
}
