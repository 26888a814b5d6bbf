/*
 * Defines the rift variant. Its "approach" choice marks the event visited, records the rift in the
 * profile, boosts one random unit's strength, critical and dodge, and shows the result.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventRift1 : EventRift
{
	[System.Serializable]
	public class EventActionApproch: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_approach");
		}
		public override void execute() {
			setEventVisited();
			ProfileSettings.GetInstance().addBuildingUnique("EventRift");
			
			// One unit is drawn and gets all three boosts. EventEvilDen1 draws a new unit for each
			// boost.
			Unit unit = Army.GetInstance().getRandomUnit();
			// Strength gains RandomConfig.Range(1, 2). Critical and dodge each gain
			// RandomConfig.Range(5, 11).
			Army.GetInstance().unitGainStrength(unit.type, RandomConfig.Range(1, 2));
			Army.GetInstance().unitGainCritical(unit.type, RandomConfig.Range(5, 11));
			Army.GetInstance().unitGainDodge(unit.type, RandomConfig.Range(5, 11));

			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_therift_opt1");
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
