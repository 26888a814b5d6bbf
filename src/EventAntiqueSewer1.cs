/*
 * Defines the single sewer variant: one "continue" choice that marks the event visited, records
 * the building in the profile and hands a gold reward to the house's loot action.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventAntiqueSewer1 : EventAntiqueSewer
{
	[System.NonSerialized]
	private BattleConfig.UnitType unitType;

	[System.Serializable]
	public class EventActionContinue: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_continue");
		}
		/// <summary>
		/// The unique-building key is the literal string "EventAntiqueSewer", not this subclass's
		/// name. The loot text and loot must be set on actLoot before actLoot.execute() runs.
		/// </summary>
		public override void execute() {
			setEventVisited();
			ProfileSettings.GetInstance().addBuildingUnique("EventAntiqueSewer");
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_antiquesewer_opt1");
			// Gold loot with setNbItems(3) and setNbNeedItems(3).
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(3).setNbNeedItems(3));
			getHouse().actLoot.execute();
		}
	}
	
	override
	public void create()
	{
		addOption(new EventActionContinue());
		
		base.create();
	}
}
