/*
 * Defines a marketplace conflict variant with three ways to intervene. Siding with the customer
 * gives group XP and a dialog, siding with the merchant gives three fish, and bluffing gives both
 * the XP and the three fish.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventMarketplace2 : EventSubMarketplace {

	public EventMarketplace2 () : base () {

	}
	
	public override EventHouse init () {
		title = TextManager.GetText ("event_choice_conflict");
		return base.init();
	}
	
	public override void create () {
		addOption (new EventActionCustomer());
		addOption (new EventActionMerchant());
		// The bluff is given one UNIQUE_BOOKOFBLUFF as its required item, with setCheckItem(false)
		// applied to it.
		addOption (new EventActionBluff().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_marketplace_opt2");
	}

	[Serializable]
	public class EventActionCustomer : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_intervene_customer");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Only the 50-point group XP is awarded here; the dialog then offers the house's choices
		/// again.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some xp
			Army.GetInstance ().groupGainsXP (WorldConfig.gainXPGroup50);
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.addChoices ();
			ui.txtDescription = TextManager.GetText ("event_marketplace_opt2_res1");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}
	
	[Serializable]
	public class EventActionMerchant : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_intervene_merchant");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Three fish go out through the house's loot action with the res2 text, and no XP is
		/// given.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give items
			getHouse().actLoot.setLoot(new EventLootFish().setQt (3));
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_marketplace_opt2_res2");
			getHouse().actLoot.execute ();
		}
	}
	
	[Serializable]
	public class EventActionBluff : EventAction {

		/// <summary>
		/// Unlike the other two choices, no elapseMinutes is set here, so it keeps whatever value
		/// EventAction gives it.
		/// </summary>
		public override void init () {
			name = TextManager.GetText ("event_choice_bluff");
		}
	
		/// <summary>
		/// Gives the rewards of both other choices combined: 50 group XP, then three fish through
		/// the loot action.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some xp
			Army.GetInstance ().groupGainsXP (WorldConfig.gainXPGroup50);
			// give items
			getHouse().actLoot.setLoot (new EventLootFish ().setQt (3));
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_marketplace_opt2_res3");
			getHouse().actLoot.execute ();
		}
	}
}
