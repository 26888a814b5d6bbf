/*
 * Defines a crypt variant whose entry screen has no leave button and offers four choices. An
 * attack hurts the group, and an invisibility choice consumes a potion and grants group XP. An
 * assassin choice, which shows the same label as the potion choice, yields three invisibility
 * potions. The runaway choice only shows a description and keeps the choices on the next screen.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt5 : EventCrypt
{
	public EventCrypt5()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		addOption( new EventActionMercenary1() );
		// The potion requirement pairs with Item1, which removes the potion in execute when a real
		// item is set.
		addOption( new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_INVISIBILITY, 1 )) );
		addOption( new EventActionRunaway1() );

		// The leave button is hidden, so Runaway1 is the exit offered on this variant.
		actEnter.displayLeave = false;

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt5" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_attack" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// Costs each member of the group 1 damage before the result screen appears.
			Army.GetInstance().groupTakesDamages( 1 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt5_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_make_you_invisible" );
		}

		public override void execute()
		{
			setEventVisited();
			
			// A null or EMPTY requirement skips consumption but still grants the XP and the text.
			if( itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY )
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt5_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			// requiredUnit is set before base.init(), the reverse of most mercenary options, so
			// the base init already sees the assassin requirement.
			requiredUnit = BattleConfig.UnitType.Assassin;
			base.init();
			
			// This uses the same label as Item1, so the two choices are told apart only by their
			// requirement, a potion or an assassin.
			name = TextManager.GetText( "event_choice_make_you_invisible" );
		}
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt5_res3" );
			// Gives 3 invisibility potions, more than the single potion that Item1 uses up.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.POTION_INVISIBILITY).setQt(3));
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionRunaway1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_runaway" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt5_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
