/*
 * Defines the neutral castle variant. Its one choice requires a random amount of gold and, once
 * taken, marks the event visited and shows the neutral-outcome text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventCastle2 : EventCastle
{
	[System.Serializable]
	public class EventActionSpecial: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_pay_extra");
		}
		public override void execute() {
			setEventVisited();
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.txtDescription = TextManager.GetText("event_castle_neutral_res");
			upd.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}
	
	override
	public void create()
	{
		// The gold amount is rolled once here, when create runs. For example, if
		// RandomConfig.Range(6,9) returns 7, the option requires 7 gold until the event is created
		// again.
		addOption(new EventActionSpecial()
        .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 
        RandomConfig.Range(6,9))));
		
		base.create();
	}
	
	override
	public string txtEnter()
	{
		return TextManager.GetText("event_castle_neutral");;
	}
}
