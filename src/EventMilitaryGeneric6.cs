/*
 * Models a guard checkpoint with three options. The player can pay two gold through an exchange
 * action, pay through a scout who gains experience, or bluff with the book of bluff for gold loot.
 * A guard group is attached with no owning action, and the entry action's leave display is turned
 * off. Winning that fight clears the options, marks the entry visited and unlocks a search with a
 * drop booster of 4.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric6 : EventMilitaryGeneric
	{
		public EventMilitaryGeneric6() : base()
		{
			
		}
		
		public override void create()
		{		
			// The exchange requires two gold. This subclass only supplies the name and reward
			// text, and the rest of its behaviour comes from EventActionExchange.
			addOption(new EventActionPay().
					  setCheckItem(false).
			          setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD,2)));
			
			addOption(new EventActionPayUnit());
			
			addOption(new EventActionBluffSpecial().
					  setCheckItem(false).
					  setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF,1)));	
			
			addUnitGroup(new UnitGroupGuard(),null,false);	
			// Turned off before base.create() runs, together with the options and guard group set
			// up above.
			actEnter.displayLeave = false;
			base.create();
		}
		
		public override void endFightWin()
		{
			// remove actions
			options.Clear();
			
			actEnter.setEventVisited();
			addOption(new EventActionSearch().setDropBooster(4));
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
			
			UIEventConfig view = new UIEventConfig(this);
			view.txtDescription = battleUnitGroup.txtBattleSuccess();
			view.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(view);
		}
		
		public override string txtEnter()
		{
			return TextManager.GetText("event_genmil_opt6");
		}

		[System.Serializable]
		public class EventActionPay : EventActionExchange 
		{			
			public EventActionPay() : base()
			{
				
			}
			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_pay");
			}
			
			public override string txtReward ()
			{
				return TextManager.GetText("event_genmil_opt6_res1a");
			}
		}
		
		[System.Serializable]
		public class EventActionPayUnit : EventAction 
		{			
			public EventActionPayUnit() : base()
			{
				
			}	
			
			public override void init ()
			{
				// requiredUnit is set to Scout, and execute() credits that same unit type with
				// gainXPUnit50.
				requiredUnit = BattleConfig.UnitType.Scout;	
				name = TextManager.GetText("event_choice_pay");
			}		
			
			public override void execute()
			{
				setEventVisited();
				Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt6_res1b");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);		
			}
		}
		
		[System.Serializable]
		public class EventActionBluffSpecial : EventAction 
		{			
			public EventActionBluffSpecial() : base()
			{
				
			}		
			public override void init ()
			{
				name = TextManager.GetText("event_choice_bluff");
				elapseMinutes = WorldConfig.timeSearch;
			}	
			
			public override void execute()
			{
				setEventVisited();
				getHouse().actLoot.setLoot(new EventLootGold());	
				getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt6_res2");
				getHouse().actLoot.execute();
			}
		}	
		
		[System.Serializable]
		public class EventActionSearchSpecial : EventActionSearch
		{			
			public EventActionSearchSpecial() : base()
			{
				
			}
			
		    public override void execute ()
			{
				// Builds the same trap-free chest search as the nested class in the guard-post
				// event: traps off and building loot with a chest are set before the inherited
				// execute() runs.
				setAllowTrap(false);
				getHouse().actLoot.setLoot(new EventLootBuilding());
				getHouse().actLoot.loot.setChest(true);
				base.execute ();
			}
		}		
	}
