/*
 * Defines the evil den variant. Its "explore" choice gives three stat boosts to randomly drawn
 * units and then shows the result text.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventEvilDen1 : EventEvilDen
{
	[System.Serializable]
	public class EventActionExplore: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_explore");
		}
		public override void execute() {
			setEventVisited();
		
			
			// Each boost draws a fresh random unit. One unit type can therefore get several
			// boosts, or all three can land on different units.
			Unit unit = Army.GetInstance().getRandomUnit();
			Army.GetInstance().unitGainStrength(unit.type, RandomConfig.Range(1, 2));
			unit = Army.GetInstance().getRandomUnit();
			// Critical and dodge each gain RandomConfig.Range(5, 11). Strength uses Range(1, 2).
			Army.GetInstance().unitGainCritical(unit.type, RandomConfig.Range(5, 11));
			unit = Army.GetInstance().getRandomUnit();
			Army.GetInstance().unitGainDodge(unit.type, RandomConfig.Range(5, 11));

			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_evilden_opt1_res1");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}
	
	override
	public void create()
	{
		// Marks the enter step as already done before the option is added and base.create runs.
		actEnter.hasEntered = true;
		
		addOption(new EventActionExplore());
		base.create();
	}
}
