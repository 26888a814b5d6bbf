/*
 * Defines a military search event whose entry offers fast search, slow search and rest, all
 * registered before base.create() runs. Two nested actions describe rest outcomes. One starts a
 * guard fight and turns a victory into battle loot. The other credits a crossbow unit with
 * experience and returns to the regular choices.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class EventMilitaryGeneric10 : EventMilitarySearch
	{
		public EventMilitaryGeneric10() : base()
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
			return TextManager.GetText("event_genmil_opt10");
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
				// The guard group is attached together with this action, whose win() override
				// below builds the victory outcome. The result view uses addChoices(false), unlike
				// the non-fight results, which call addChoices().
				getHouse().addUnitGroup(new UnitGroupGuard(),this);	
					
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt10_res1a");
				view.addChoices(false);
				UnitySingletonPersistent<UIGame>.Instance.display(view);					
			}
			
			public override void win()
			{
				setEventVisited();
				
				// The custom loot text is assigned before execute() runs, so the loot step already
				// carries the defeated group's success text.
				getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
				getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
				getHouse().actLoot.execute();	
			}
		}
		
		[System.Serializable]
		public class EventActionRestUnit : EventAction 
		{			
			public EventActionRestUnit() : base()
			{
				
			}			
			
			public override void init ()
			{
				requiredUnit = BattleConfig.UnitType.CrossBowMan;	
				name = TextManager.GetText("event_choice_rest");
			}
			
			public override void execute()
			{
				setEventVisited();
				// The XP goes to the unit type stored in requiredUnit by init(), so changing the
				// required unit also changes who is rewarded.
				Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit100);
			
				UIEventConfig view = new UIEventConfig(getHouse());
				view.txtDescription = TextManager.GetText("event_genmil_opt10_res1b");
				view.addChoices();
				UnitySingletonPersistent<UIGame>.Instance.display(view);					
			}
		}	
	}
