/*
 * Thief scene inside a marketplace, offering four options: stop him, stop him with a speed potion,
 * let him go, or a Paladin-only choice. Each nested action marks the event visited and reports
 * through the house loot or through a UIEventConfig description. One outcome starts a fight
 * against guards and pays battle loot on a win.
 */
using UnityEngine;
using System;

[Serializable]
public class EventMarketplace1 : EventSubMarketplace {

	/// <summary>
	/// title must be set before base.init, because base.init runs create() and the rest of the
	/// setup.
	/// </summary>
	public override EventHouse init() {
		
		title = TextManager.GetText("event_choice_thief");
		
		return base.init();
	}

	/// <summary>
	/// The first and third options each wrap several candidate outcomes in an
	/// EventActionMultiChoice and call choose() on it before adding it.
	/// </summary>
	public override void create () {
		addOption(new EventActionMultiChoice()
		          .setChoice(new EventActionStopChild1())
		          .setChoice(new EventActionStopChild2())
		          .choose());
		
		// This is the same stop action as the first option, but it carries a required item of 1
		// speed potion and setCheckItem(false); its execute consumes that potion.
		addOption(new EventActionStopChild1().setCheckItem(false)
		          .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED,1)));
		
		addOption(new EventActionMultiChoice()
		          .setChoice(new EventActionLetHimGo1())
		          .setChoice(new EventActionLetHimGo2())
		          .setChoice(new EventActionLetHimGo3())
		          .choose());
		           
		// Its init sets requiredUnit to Paladin.
		addOption(new EventActionPaladin());
		
		base.create();
	}

	public override string txtEnter() {
		return TextManager.GetText("event_marketplace_opt1");
	}
	
	#region Internal class
	
	[Serializable]
	public class EventActionStopChild1 : EventAction {
		public override void init() {
			this.name = TextManager.GetText("event_choice_stop_thief");
		}
		
		/// <summary>
		/// Consumes itemRequired only when it is set and is not EMPTY; for example, the potion
		/// option takes 1 speed potion. The house loot then runs with a custom result text.
		/// </summary>
		public override void execute() {
			if (this.itemRequired != null) {
				if (itemRequired.id != ItemLibrary.ITEM.EMPTY) {
					Item item = Bag.GetInventory().get(this.itemRequired.id);
					Bag.GetInventory().consume(item,this.itemRequired.quantity);
				}
			}
			
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_marketplace_opt1_res1a");
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionStopChild2 : EventAction {
		public override void init() {
			this.name = TextManager.GetText("event_choice_stop_thief");
		}
		
		public override void execute() {
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			info.addChoices();
			info.txtDescription = TextManager.GetText("event_marketplace_opt1_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
	}
	
	[Serializable]
	public class EventActionLetHimGo1 : EventAction {
		public override void init() {
			this.name = TextManager.GetText("event_choice_let_him_go");
		}
		
		public override void execute() {
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			info.addChoices();
			info.txtDescription = TextManager.GetText("event_marketplace_opt1_res2a");
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
	}
	
	[Serializable]
	public class EventActionLetHimGo2 : EventAction {	
		public override void init() {
			this.name = TextManager.GetText("event_choice_let_him_go");
		}
		
		public override void execute() {
			setEventVisited();
			
			// The whole group gains WorldConfig.gainXPGroup50 experience.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			info.addChoices();
			info.txtDescription = TextManager.GetText("event_marketplace_opt1_res2b");
			
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
	}
	
	[Serializable]
	public class EventActionLetHimGo3 : EventAction {
		public override void init() {
			this.name = TextManager.GetText("event_choice_let_him_go");
		}
		
		public override void execute() {
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			// Adds a guard unit group to the house and passes this action with it.
			// addChoices(false) is called in place of the default choices.
			getHouse().addUnitGroup(new UnitGroupGuard(),this);
			info.addChoices(false);
			info.txtDescription = TextManager.GetText("event_marketplace_opt1_res2c");
			
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
		
		/// <summary>
		/// Reward after the guard fight: battle loot at the house difficulty, announced with the
		/// battle group's success text.
		/// </summary>
		public override void win() {
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionPaladin : EventAction {
		public override void init() {
			this.requiredUnit = BattleConfig.UnitType.Paladin;
			this.name = TextManager.GetText("event_choice_let_him_go");
		}
		
		public override void execute() {
			setEventVisited();
			
			// Only Paladin units gain WorldConfig.gainXPUnit100 experience.
			Army.GetInstance().unitGainXP(BattleConfig.UnitType.Paladin,WorldConfig.gainXPUnit100);
			
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			info.addChoices();
			info.txtDescription = TextManager.GetText("event_marketplace_opt1_res2d");
			
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
	}
	
	#endregion
}
