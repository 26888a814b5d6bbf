/*
 * Defines a windmill field variant with three choices, all paying gold through the house's loot
 * action. Separating and harvesting use EventLootGold's default count, and cutting pays two gold
 * items.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventWindmill1 : EventWindmill {

	public EventWindmill1 () : base () {

	}
	
	public override void create () {
		addOption (new EventActionSeparate());
		addOption (new EventActionHarvest());
		addOption (new EventActionCut());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_windmill_opt1");
	}

	[Serializable]
	public class EventActionSeparate : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_field_separate");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Marks the visit before configuring loot; EventLootGold without setNbItems keeps its
		/// default count.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some gold
			getHouse().actLoot.setLoot (new EventLootGold());
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_windmill_opt1_res1");
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionHarvest : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_field_harvest");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Differs from separating only in the result text, res2.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some gold
			getHouse().actLoot.setLoot (new EventLootGold());
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_windmill_opt1_res2");
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionCut : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_field_cut");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// The only choice here with an explicit count, so it pays more than the other two.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some gold
			getHouse().actLoot.setLoot (new EventLootGold().setNbItems(2));
			// Reuses the separating result text (opt1_res1) while paying two gold items instead of
			// the default.
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_windmill_opt1_res1");
			getHouse().actLoot.execute();
		}
	}
}
