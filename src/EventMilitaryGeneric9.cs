/*
 * Defines a search event with fast search, slow search and rest registered before base.create().
 * One nested action is a rest that costs search time and starts a bandit fight paid out in battle
 * loot. The other is a spearman search that gives the spearman experience and marks the current
 * loot as a chest.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric9 : EventMilitarySearch
	{
		public EventMilitaryGeneric9() : base()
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
			return TextManager.GetText("event_genmil_opt9");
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
				elapseMinutes = WorldConfig.timeSearch;
			}
			
			public override void execute()
			{
				setEventVisited();
				getHouse().addUnitGroup(new UnitGroupBandits(),this);	
				
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt9_res1");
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
		public class EventActionSearchUnit : EventAction 
		{			
			public EventActionSearchUnit() : base()
			{
				
			}			
			
			public override void init ()
			{
				// requiredUnit is SpearMan, and execute() credits that same type with
				// gainXPUnit50.
				requiredUnit = BattleConfig.UnitType.SpearMan;	
				name = TextManager.GetText("event_choice_search");
				elapseMinutes = WorldConfig.timeSearch;
			}
			
			public override void execute()
			{
				setEventVisited();
				
				Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
				// No setLoot call comes before this, so setChest(true) changes whatever loot the
				// event's loot action already holds before execute() runs with the custom text.
				getHouse().actLoot.loot.setChest(true);
				
				getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt9_res2");
				getHouse().actLoot.execute();					
			}
		}		
	}
