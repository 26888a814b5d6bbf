/*
 * Models a guard encounter that offers enlistment, a book-of-bluff bluff, a search that provokes
 * the guards, and an item-backed search with a drop booster of 3. An event-level guard group is
 * attached without an owning action, and winning against it clears the options and leaves a plain
 * search. The bluff instead unlocks a search with a drop booster of 4. The provoking search fights
 * its own guard group for battle loot scaled to the event difficulty.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric7 : EventMilitaryGeneric
	{
		public EventMilitaryGeneric7() : base()
		{
			
		}

		public override void create()
		{
			addOption(new EventActionEngage());
			
			addOption(new EventActionBluffSpecial().
					  setCheckItem(false).
					  setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF,1)));
			
			addOption(new EventActionSearchSpecial());	
			// Unlike the other item-backed options here, this one also calls setUseItem(true) and
			// uses a drop booster of 3. Its requirement is one invisibility potion.
			addOption(new EventActionSearch().
					  setUseItem(true).
					  setDropBooster(3).
					  setCheckItem(false).
			          setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_INVISIBILITY,1)));
			
			addUnitGroup(new UnitGroupGuard(),null,false);
			base.create();
		}
		
		public override void endFightWin()
		{
			// remove actions
			options.Clear();
			
			actEnter.setEventVisited();
			addOption(new EventActionSearch());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
			
			UIEventConfig view = new UIEventConfig(this);
			view.txtDescription = battleUnitGroup.txtBattleSuccess();
			view.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(view);
		}
		
		public override string txtEnter()
		{
			return TextManager.GetText("event_genmil_opt7");
		}
		
	    [System.Serializable]
		public class EventActionEngage : EventAction 
		{			
			
			public EventActionEngage() : base()
			{
				
			}
						
			public override void init ()
			{
				name = TextManager.GetText("event_choice_enlist");
			}
			
			public override void execute()
			{
				// Enlisting only marks the event visited and shows its text; it grants nothing and
				// returns to the regular choices.
				setEventVisited();	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt7_res1");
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
				getHouse().addOption(new EventActionSearch().setDropBooster(4));
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt7_res2");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);
			}				
		}
		
		/// <summary>
		/// Although named like a search, this class derives from EventAction, so it inherits none
		/// of EventActionSearch's behaviour; execute() starts a guard fight instead.
		/// </summary>
		[System.Serializable]
		public class EventActionSearchSpecial : EventAction 
		{			
			public EventActionSearchSpecial() : base()
			{
				
			}
			public override void init ()
			{
				name = TextManager.GetText("event_choice_search");
				elapseMinutes = WorldConfig.timeSearch;
			}
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addUnitGroup(new UnitGroupGuard(),this);	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt7_res3");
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
