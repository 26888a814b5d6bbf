/*
 * Defines the friendly castle variant. Its one "continue" choice marks the event visited and shows
 * the good-outcome text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventCastle1 : EventCastle
{
	[System.Serializable]
	public class EventActionSpecial: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_continue");
		}
		/// <summary>
		/// Marks the event visited first, then shows the result with the default choices from
		/// addChoices().
		/// </summary>
		public override void execute() {
			setEventVisited();
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.txtDescription = TextManager.GetText("event_castle_good_res");
			upd.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}
	
	override
	public void create()
	{
		addOption(new EventActionSpecial());
		
		base.create();
	}
	
	override
	public string txtEnter()
	{
		return TextManager.GetText("event_castle_good");;
	}
}
