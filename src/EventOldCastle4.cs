/*
 * Defines the fourth old-castle variant with four choices. Two "open" actions use the same label:
 * the plain one only shows a text, and the crossbowman one needs that unit type and trades group
 * damage for XP. The other two are a rest choice and a search gated on a lantern item.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;

[System.Serializable]
public class EventOldCastle4 : EventOldCastle
{
	[System.Serializable]
	public class EventActionOpen: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_open_ironlady");
		}
		public override void execute() {
			// Runs the base EventAction.execute before marking the event visited and showing the
			// result.
			base.execute();
			setEventVisited();
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_destcastle_opt4_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			}
	}
	[System.Serializable]
	public class EventActionCrossBowman: EventAction {
		public override void init() {
			// Set in init so that this option is tied to the crossbowman unit type.
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText("event_choice_open_ironlady");
		}
		public override void execute() {
			base.execute();
			setEventVisited();
			// The XP goes to requiredUnit, so only the crossbowman type gains
			// WorldConfig.gainXPUnit50. The whole group still takes WorldConfig.loseHPGroupLess.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_destcastle_opt4_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}
	[System.Serializable]
	public class EventActionRest1: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_rest");
		}
		public override void execute() {
			// Does not call base.execute, unlike the two "open" actions. It only marks the event
			// visited and shows the rest text.
			setEventVisited();
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_destcastle_opt4_res2");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}

	override
	public void create()
	{
		addOption(new EventActionOpen());
		addOption(new EventActionCrossBowman());
		addOption(new EventActionRest1());
		// The search action uses building-item loot and requires one UNIQUE_LANTERN item.
		addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
		
		base.create();
	}
	
	override
	public string txtEnter()
	{
		return TextManager.GetText("event_destcastle_opt4");;
	}
}
