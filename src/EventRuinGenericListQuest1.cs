/*
 * Supplies the texts for a ruin quest and, once the quest result is dispatched, replaces the
 * options with a single continue action whose execute asks the linked quest to choose a reward.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGenericListQuest1 : EventQuest
{
	public override string txtIntro()
	{
		return TextManager.GetText("event_genruin_opt21");
	}

	public override string txtAccept()
	{
		return TextManager.GetText("event_genruin_opt21_res1a");
	}

	public override string txtDecline()
	{
		return TextManager.GetText("event_genruin_opt21_res1b");
	}

	public override string txtRes1()
	{
		return TextManager.GetText("event_genruin_opt21b");
	}

	public override string txtRes2()
	{
		return string.Empty;
	}

	public override void dispatchResult()
	{
		base.dispatchResult();
        var window = new UIEventConfig(this);
        // Options are cleared and refilled before addChoices(false) is called, so the continue
        // action is the only option left on the quest.
        options.Clear();
        addOption(new EventRuinGenericListQuest1.EventActionContinue());
        window.addChoices(false);
        window.txtDescription = txtRes1();
        UIGame.Instance.display(window);
	}
	
	[Serializable]
	public class EventActionContinue : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("story_choice_continue");
		}
		public override void execute()
		{
			getEvent().chooseReward();
		}
		
		public EventQuest getEvent()
		{
			// The as cast returns null when evtLinked is not an EventQuest.
			return evtLinked as EventQuest;
		}
	}
	
}
