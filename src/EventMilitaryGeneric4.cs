/*
 * Models a guard-post encounter. create() builds two randomized choices, insist and bluff, each
 * taken from EventActionMultiChoice.choose() over two outcome variants, and attaches a guard group
 * with no owning action. The event-level fight finishes through endFightWin(), while fights
 * started by a variant finish through that variant's win(). endFightWin(), the first insist
 * variant's win() and the first bluff variant each add the trap-free chest search and queue the
 * search-unlocked effect. The second bluff variant's win() adds a plain search with a drop booster
 * of 4, and the second insist variant only wounds the hero.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric4 : EventMilitaryGeneric
	{
		public EventMilitaryGeneric4() : base()
		{
			
		}
		
		public override void create()
		{		
			// The value returned by choose() is what gets registered as the option, not the
			// multi-choice builder itself.
			addOption(new EventActionMultiChoice().
					  setChoice(new EventActionInsist1()).
					  setChoice(new EventActionInsist2()).
					  choose());

			// Both bluff variants carry the book of bluff as their required item with item
			// checking turned off, so whichever variant choose() returns keeps that requirement.
			addOption(new EventActionMultiChoice().
					  setChoice(new EventActionBluffSpecial1().
					            setCheckItem(false).
					            setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF,1))).
					  setChoice(new EventActionBluffSpecial2().
					            setCheckItem(false).
					            setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF,1))).
					  choose());
			
			// Attached with no owning action, unlike the groups that the nested actions attach
			// together with themselves.
			addUnitGroup(new UnitGroupGuard(),null,false);
			base.create();	
		}
		
		public override void endFightWin()
		{
			// remove actions
			options.Clear();
			
			// Clearing the options first leaves the chest search as the only option this method
			// adds back. With no nested action on this path, the entry action is the one marked
			// visited.
			actEnter.setEventVisited();
			addOption(new EventActionSearchSpecial());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
			
			UIEventConfig view = new UIEventConfig(this);
			// The description comes from the defeated group's own success text instead of a
			// localized key.
			view.txtDescription = battleUnitGroup.txtBattleSuccess();
			view.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(view);	
		}
		
		public override string txtEnter()
		{
			return TextManager.GetText("event_genmil_opt4");
		}
		
	    [System.Serializable]
		public class EventActionInsist1 : EventAction 
		{			
			public EventActionInsist1() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_insist");
			}			
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addUnitGroup(new UnitGroupGuard(),this);				
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt4_res1a");
				view.addChoices(false);
				UnitySingletonPersistent<UIGame>.Instance.display(view);				
			}
			
			public override void win()
			{
				setEventVisited();
				getHouse().addOption(new EventActionSearchSpecial());
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = getHouse().battleUnitGroup.txtBattleSuccess();
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);
			}
		}
		
		[System.Serializable]
		public class EventActionInsist2 : EventAction 
		{			
			public EventActionInsist2() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_insist");
			}				
			
			public override void execute()
			{
				setEventVisited();
				// This variant wounds the hero by loseHPUnitLess instead of starting a fight, and
				// it ends with the regular choices.
				Army.GetInstance().unitTakesDamages(BattleConfig.UnitType.Hero,WorldConfig.loseHPUnitLess);
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt4_res1b");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);
			}
		}
		
		[System.Serializable]
		public class EventActionBluffSpecial1 : EventAction 
		{			
			public EventActionBluffSpecial1() : base()
			{
				
			}		
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_bluff");
			}				
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addOption(new EventActionSearchSpecial());
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt4_res1c");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);
			}
		}
		
		[System.Serializable]
		public class EventActionBluffSpecial2 : EventAction 
		{			
			public EventActionBluffSpecial2() : base()
			{
				
			}			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_bluff");
			}		
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addUnitGroup(new UnitGroupGuard(),this);	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt4_res1d");
				view.addChoices(false);
				UnitySingletonPersistent<UIGame>.Instance.display(view);	
			}
			
			public override void win()
			{
				setEventVisited();
				// Winning this bluff's fight unlocks an ordinary search with a drop booster of 4,
				// not the trap-free chest search.
				getHouse().addOption(new EventActionSearch().setDropBooster(4));
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = getHouse().battleUnitGroup.txtBattleSuccess();
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);	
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
				// Traps are disabled and a building loot with a chest is set before
				// base.execute(), so the inherited search runs with this loot already in place.
				setAllowTrap(false);
				getHouse().actLoot.setLoot(new EventLootBuilding());
				getHouse().actLoot.loot.setChest(true);
				base.execute ();
			}
		}
	}
