/*
 * Builds an encounter from four options: a randomized help choice over three variants, two
 * item-backed help options, and a randomized sabotage choice. Help actions cost search time and
 * pay out through the event's loot action with a localized custom text. The item-backed help
 * actions consume their required item first. Sabotage either grants group experience and gold, or
 * starts a guard fight whose win() hands out battle loot scaled to the event difficulty.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric5 : EventMilitaryGeneric
	{
		public EventMilitaryGeneric5() : base()
		{
			
		}
		
		public override void create()
		{
			addOption(new EventActionMultiChoice().
					  setChoice(new EventActionHelp1()).
					  setChoice(new EventActionHelp2()).
					  setChoice(new EventActionHelp3()).
					  choose());	
			
			// Help1 and Help3 are registered a second time, each with a required item and checking
			// turned off. These copies consume the item in execute(), while the copies inside the
			// multi-choice get no requirement set here.
			addOption(new EventActionHelp1().
					  setCheckItem(false).
					  setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH,1)));	

			addOption(new EventActionHelp3().
					  setCheckItem(false).
					  setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.RECYCLE_TOOLS,1)));	
			
			addOption(new EventActionMultiChoice().
					  setChoice(new EventActionSabote1()).
					  setChoice(new EventActionSabote2()).
					  choose());	
			
			base.create ();
		}
		
		public override string txtEnter()
		{
			return TextManager.GetText("event_genmil_opt5");
		}
		
	    [System.Serializable]
		public class EventActionHelp1 : EventAction 
		{			
			
			public EventActionHelp1() : base()
			{
				
			}
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_help");
				elapseMinutes = WorldConfig.timeSearch;
			}		
			
			public override void execute()
			{
				setEventVisited();
				
				// Only options built with an item requirement consume it; an EMPTY id also skips
				// consumption.
				if(itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
				{
					// The inventory entry is looked up by id and then reduced by the required
					// quantity. For example, the item-backed Help1 removes one strength potion.
					Item item = Bag.GetInventory().get(itemRequired.id);
					Bag.GetInventory().consume(item,itemRequired.quantity);
				}		
				
				// No UIEventConfig is created here; the outcome goes through the loot action's
				// execute(), after the gold loot and its text are set.
				getHouse().actLoot.setLoot(new EventLootGold());	
				getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt5_res1a");
				getHouse().actLoot.execute();					
			}
		}
		
		[System.Serializable]
		public class EventActionHelp2 : EventAction 
		{			
			
			public EventActionHelp2() : base()
			{
				
			}
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_help");
				elapseMinutes = WorldConfig.timeSearch;
			}

			public override void execute()
			{
				setEventVisited();	
				
				// The damage falls on a random army unit, which unitTakesDamages identifies only
				// by its type.
				Unit unit = Army.GetInstance().getRandomUnit();
				Army.GetInstance().unitTakesDamages(unit.type,WorldConfig.loseHPUnitLess);			
				
				getHouse().actLoot.setLoot(new EventLootGold());		
				getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt5_res1b");
				getHouse().actLoot.execute();	
			}
		}
		
		[System.Serializable]	
		public class EventActionHelp3 : EventAction 
		{			
			
			public EventActionHelp3() : base()
			{
				
			}
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_help");
				elapseMinutes = WorldConfig.timeSearch;
			}				
			
			public override void execute()
			{
				setEventVisited();
				
				if(itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
				{
					Item item = Bag.GetInventory().get(itemRequired.id);
					Bag.GetInventory().consume(item,itemRequired.quantity);
				}				
				
				// The recycle-tools path shares this class, and it yields building loot with a
				// drop booster of 2 instead of gold.
				getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(2));	
				getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt5_res1c");
				getHouse().actLoot.execute();
			}
		}
		
		[System.Serializable]
		public class EventActionSabote1 : EventAction 
		{			
			public EventActionSabote1() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_sabote");
				elapseMinutes = WorldConfig.timeSearch;
			}
			
			public override void execute()
			{
				setEventVisited();		
				// The successful sabotage grants group XP from gainXPGroup100 and also pays gold
				// through the loot action.
				Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
				getHouse().actLoot.setLoot(new EventLootGold());
				getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt5_res2a");
				getHouse().actLoot.execute();
			}
		}
		
		[System.Serializable]
		public class EventActionSabote2 : EventAction 
		{			
			public EventActionSabote2() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_sabote");
			}
			
			public override void execute()
			{
				setEventVisited();
				// Unlike the first sabotage variant, this one sets no elapsed time and starts a
				// guard fight owned by this action.
				getHouse().addUnitGroup(new UnitGroupGuard(),this);	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt5_res2b");
				view.addChoices(false);
				UnitySingletonPersistent<UIGame>.Instance.display(view);		
			}
			
			public override void win()
			{
				setEventVisited();
				
				getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
				getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
				getHouse().actLoot.execute();
			}
		}
	}
