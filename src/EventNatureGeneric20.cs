/*
 * Defines a nature event whose single option breaks a door in 30 minutes and then shows a result
 * text.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric20 : EventNatureGeneric
{
	public EventNatureGeneric20()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionBreakdoorSpecial());
		
		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt20");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionBreakdoorSpecial : EventAction
	{
		public EventActionBreakdoorSpecial(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_breakdoor");
			elapseMinutes = 30;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			// This uses addOptCancelEvt rather than addChoices, unlike the other result screens in
			// these events.
			uievtconf.addOptCancelEvt();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt20_res1");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	#endregion
}
