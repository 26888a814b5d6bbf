/*
 * Defines the dragon shrine variant. Its "explore" choice marks the event visited, records the
 * shrine in the profile and gives a rune reward through the house's loot action.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventDragonShrine1 : EventDragonShrine
{
	[System.Serializable]
	public class EventActionExplore: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_explore");
		}
		public override void execute() {
			setEventVisited();
			ProfileSettings.GetInstance().addBuildingUnique("EventDragonShrine");
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_dragonshrine_opt1");
			// The rune loot is given a quantity of 4 through setQt. The custom text and loot are
			// set before actLoot.execute().
			getHouse().actLoot.setLoot(new EventLootRune().setQt(4));
			getHouse().actLoot.execute();
		}
	}
	
	override
	public void create()
	{
		addOption(new EventActionExplore());
		
		base.create();
	}
}
