/*
 * Models an encounter where the guards are avoided or faced. It offers a randomized diversion, a
 * book-of-bluff bluff and a randomized leave choice, and turns off the entry action's own leave
 * display. An event-level guard group is attached without an owning action, and winning against it
 * clears the options and unlocks a plain search. The second diversion and the bluff unlock the
 * same search directly. The first leave variant starts a guard fight paid out in battle loot, and
 * the second cancels the event.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric8 : EventMilitaryGeneric
	{
		public EventMilitaryGeneric8() : base()
		{
			
		}

		public override void create()
		{
			// Both diversion variants mark the event visited, but only the second adds a search
			// option; the first just shows its text.
			addOption(new EventActionMultiChoice().
					  setChoice(new EventActionDiversion1()).
					  setChoice(new EventActionDiversion2()).
					  choose());
			
			addOption(new EventActionBluffSpecial().
					  setCheckItem(false).
					  setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF,1)));	
			
			addUnitGroup(new UnitGroupGuard(),null,false);	
			
			addOption(new EventActionMultiChoice().
					  setChoice(new EventActionLeave1()).
					  setChoice(new EventActionLeave2()).
					  choose());	
			
			actEnter.displayLeave = false;
			
			base.create();
		}
		
		public override void endFightWin()
		{
			// remove actions
			options.Clear();
			
			// With no nested action on this path, the entry action is the one marked visited,
			// after the clear has removed the diversion, bluff and leave options.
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
			return TextManager.GetText("event_genmil_opt8");
		}
		
		[System.Serializable]
		public class EventActionDiversion1 : EventAction 
		{			
			public EventActionDiversion1() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_diversion");
			}	
			
			public override void execute()
			{
				setEventVisited();
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt8_res1a");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);	
			}
		}
		
		[System.Serializable]
		public class EventActionDiversion2 : EventAction 
		{			
			public EventActionDiversion2() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_diversion");
			}	
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addOption(new EventActionSearch());
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt8_res1b");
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
				// The bluff costs the same time as a search and unlocks a plain search with no
				// drop booster.
				elapseMinutes = WorldConfig.timeSearch;
			}		
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addOption(new EventActionSearch());
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt8_res2");
				view.addChoices();
			    UnitySingletonPersistent<UIGame>.Instance.display(view);
			}
		}	
		
		[System.Serializable]
		public class EventActionLeave1 : EventAction 
		{			
			public EventActionLeave1() : base()
			{
				
			}	
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_leave");
			}				

			
			public override void execute()
			{
				setEventVisited();
				// Leaving can provoke a guard fight owned by this action. As in the other
				// fight-starting actions here, the view then uses addChoices(false).
				getHouse().addUnitGroup(new UnitGroupGuard(),this);	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt8_res3");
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
		
		[System.Serializable]
		public class EventActionLeave2 : EventAction 
		{			
			public EventActionLeave2() : base()
			{
				
			}	
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_leave");
			}	
			
			public override void execute()
			{
				setEventVisited();
				// The second leave variant marks the event visited and cancels the owning event
				// without showing any view.
				getHouse().cancel();
			}
		}
	}
