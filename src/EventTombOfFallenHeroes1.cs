/*
 * Defines the tomb variant. Its "approach" choice marks the event visited, records the tomb in the
 * profile, gives one random unit a level and shows the result text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventTombOfFallenHeroes1 : EventTombOfFallenHeroes
{
	[System.Serializable]
	public class EventActionApproch: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_approach");
		}
		public override void execute() {
			setEventVisited();
			// The profile key is the literal "EventTombOfFallenHeroes", not this subclass's name.
			ProfileSettings.GetInstance().addBuildingUnique("EventTombOfFallenHeroes");
			
			Unit unit = Army.GetInstance().getRandomUnit();
			// The level goes to the unit's type, drawn through getRandomUnit, with a fixed gain of
			// 1.
			Army.GetInstance().unitGainLvl(unit.type, 1);
			
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_tofh_opt1");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}
	
	override
	public void create()
	{
		addOption(new EventActionApproch());
		
		base.create();
	}
}
