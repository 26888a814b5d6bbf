/*
 * Defines the fifth old-castle variant, a statue choice. Leaving the statue gives the group XP.
 * Taking it gives a unique head-statue item through the house's loot action. The leave button is
 * hidden on entry.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;

[System.Serializable]
public class EventOldCastle5 : EventOldCastle
{
	[System.Serializable]
	public class EventActionStatueLeave: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_statue_leave");
		}
		public override void execute() {
			setEventVisited();
			// The whole group gains WorldConfig.gainXPGroup50.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_destcastle_opt5_res1");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
		}
	}
	
	[System.Serializable]
	public class EventActionStatueTake: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_statue_take");
		}
		public override void execute() {
			setEventVisited();
			
			// The custom text and the single-item loot are set before actLoot.execute() displays
			// them.
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_destcastle_opt5_res2");
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_HEADSTATUE));
			getHouse().actLoot.execute();
		}
	}
	
	override
	public void create() {
		addOption(new EventActionStatueLeave());
		addOption(new EventActionStatueTake());
		// Hides the leave option on entry, so the player meets the statue choices without a leave
		// option.
		actEnter.displayLeave = false;
		
		base.create();
	}
	
	override
	public string txtEnter()
	{
		return TextManager.GetText("event_destcastle_opt5");;
	}
}
