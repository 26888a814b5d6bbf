/*
 * Supplies the texts of a second nature quest. After the result is dispatched, its only option is
 * a continue action that hands over to the quest's reward choice.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGenericListQuest2 : EventQuest
{
	public EventNatureGenericListQuest2()
	{
		
	}

	override public string txtIntro()
	{
		return TextManager.GetText("event_gennat_opt22");
	}
	
	override public string txtAccept()
	{
		return TextManager.GetText("event_gennat_opt22_res1a");
	}
	
	override public string txtDecline()
	{
		return TextManager.GetText("event_gennat_opt22_res1b");
	}
	
	override public string txtRes1()
	{
		return TextManager.GetText("event_gennat_opt22b");
	}
	
	override public string txtRes2()
	{
		return string.Empty;
	}
	
	override public string txtQuestAccept()
	{
		return TextManager.GetText("event_choice_accept");
	}
	
	override public string txtQuestDecline()
	{
		return TextManager.GetText("event_choice_decline");
	}
	
	override public void dispatchResult()
	{
		base.dispatchResult();

		var uievtconf = new UIEventConfig(this);
		// Clearing before adding leaves the continue action as the sole choice on the result
		// screen.
		options.Clear();
		addOption(new EventActionContinue());
		uievtconf.addChoices(false);
		uievtconf.txtDescription = txtRes1();
		UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
	}
	
	[Serializable]
	public class EventActionContinue : EventAction
	{
		public EventActionContinue(){}

		override public void init()
		{
			name = TextManager.GetText("story_choice_continue");
		}
		
		override public void execute()
		{
			// Goes straight to the reward choice, without marking the event visited.
			getEvent().chooseReward();
		}
		
		public EventQuest getEvent()
		{
			// Casting through object lets evtLinked be converted to EventQuest whatever its
			// declared type. It throws InvalidCastException if the linked event is not an
			// EventQuest.
			return (EventQuest)(object)evtLinked;
		}
	}
}
