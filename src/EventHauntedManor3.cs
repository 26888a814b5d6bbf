/*
 * Defines one haunted-manor variant. Its create() registers four choices and then calls
 * base.create(). Each nested action sets its label in init(); the two mercenary actions also set
 * the unit type they need. In execute(), each action marks the event visited, applies its reward,
 * and shows a UIEventConfig with a result text and fresh choices through the persistent UIGame
 * singleton. The item choice takes its SCROLL_REZ requirement from create() and spends it from the
 * bag when executed.
 */
using UnityEngine;

[System.Serializable]
public class EventHauntedManor3 : EventHauntedManor
{
	public EventHauntedManor3() : base()
	{

	}

	override public void create()
	{
		addOption(new EventActionNormal1());
		// ItemLibrary.get(SCROLL_REZ, 1) gives itemRequired a quantity of 1, so executing this
		// option consumes exactly one scroll.
		addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.SCROLL_REZ, 1 ) ));
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());
		
		base.create();
	}

	public override string txtEnter()
	{ 		return TextManager.GetText( "event_manor_opt3" ); }



	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_hunt_ghost" );
			
			
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_manor_opt3_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
			
		}
	}

	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			// execute() passes this same requiredUnit to unitGainXP, so the StandardBearer is the
			// unit that receives the XP.
			requiredUnit = BattleConfig.UnitType.StandardBearer;
			name = TextManager.GetText( "event_choice_talk_to" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_manor_opt3_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}

	[System.Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public override void init()
		{
			base.init();
			// The Archer choice follows the same pattern as the StandardBearer one and differs
			// only in unit type, label and result text.
			requiredUnit = BattleConfig.UnitType.Archer;
			name = TextManager.GetText( "event_choice_be_facing" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_manor_opt3_res3" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}

	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "ui_use" );
		}
		
		public override void execute()
		{
			setEventVisited();
			// Group XP is granted before the bag is touched, so the reward is applied first.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			// Skips consumption when no item was set or the id is EMPTY, so the choice still
			// works without an item.
			if (itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
			{
				// The bag entry is looked up by id, and itemRequired.quantity is consumed from it.
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}

			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_manor_opt3_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
}
