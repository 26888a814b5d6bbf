/*
 * Defines a search event that adds fast search, slow search and rest ahead of base.create(). Its
 * nested rest action starts a guard fight in execute(). In win(), it combines the group's success
 * text with battle loot scaled to the event's difficulty into the loot result.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric12 : EventMilitarySearch
	{
		public EventMilitaryGeneric12() : base()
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
			return TextManager.GetText("event_genmil_opt12");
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
				getHouse().addUnitGroup(new UnitGroupGuard(),this);	
					
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt12_res1");
				view.addChoices(false);
				UnitySingletonPersistent<UIGame>.Instance.display(view);					
			}
			
			public override void win()
			{
				setEventVisited();
				
				getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
				// Loot difficulty follows the owning event's difficulty value, so harder events
				// yield battle loot built at that difficulty.
				getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
				getHouse().actLoot.execute();	
			}
		}			
	}
