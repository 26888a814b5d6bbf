/*
 * Follows the same search-event layout as the other search variants: create() registers fast
 * search, slow search and rest before calling base.create(). One nested action is a rest that
 * starts a bandit fight and pays battle loot on victory. The other is a burial that costs search
 * time, grants group experience and unlocks a plain search option on the owning event.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric11 : EventMilitarySearch
	{
		public EventMilitaryGeneric11() : base()
		{
			
		}

		public override void create()
		{
			addOption(new EventActionSearchFast());
			addOption(new EventActionSearchSlow());	
			addOption(new EventActionRest());			
			base.create();
		}

		public override string txtEnter()
		{
			return TextManager.GetText("event_genmil_opt11");
		}
			
		[System.Serializable]
		public class EventActionRestSpecial : EventAction 
		{			
			public EventActionRestSpecial() : base()
			{
				
			}
						
			public override void init ()
			{
				name = TextManager.GetText("event_choice_rest");
			}	
			
			public override void execute()
			{
				setEventVisited();
				// Bandits are attached here instead of guards, and the action is passed in so that
				// its own win() handles the victory loot.
				getHouse().addUnitGroup(new UnitGroupBandits(),this);	
					
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt11_res1");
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
		public class EventActionBurry : EventAction 
		{			
			public EventActionBurry() : base()
			{
				
			}			
			
			public override void init ()
			{
				name = TextManager.GetText("event_choice_bury_dead_body");
				// Choosing the burial advances the clock by the same amount as a search.
				elapseMinutes = WorldConfig.timeSearch;
			}
			
			public override void execute()
			{
				setEventVisited();	
				Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
				// The new option is added to the owning event. The search-unlocked effect is
				// queued on the event window before the result view is displayed.
				getHouse().addOption(new EventActionSearch());
			
				UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt11_res2");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);						
			}
		}			
	}
