/*
 * Defines a manor variant with a refusal and an egg choice. Handing over the egg removes it from
 * the inventory, clears the meta-game egg flag and gives 300 gold.
 */
using UnityEngine;

[System.Serializable]
public class EventHauntedManor2 : EventHauntedManor
{
	public EventHauntedManor2()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		// The egg requirement is used in Item1's execute to pick which inventory item to consume.
		addOption( new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.UNIQUE_EGG, 1 )) );

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_manor_opt2" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_no" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_manor_opt2_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "item_special_egg_name" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// Consumption is skipped for a null or EMPTY requirement, but the egg flag is cleared
			// and the gold granted in every case.
			if( itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY )
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			// This flag lives on the meta-game singleton, so clearing it reaches beyond this
			// event's own state.
			MetaGame.GetInstance().hasEgg = false;
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_manor_opt2_res2" );
			// 300 gold, far above the 5 gold of the compass choice in the fourth crypt variant.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem( ItemLibrary.ITEM.GOLD ).setQt( 300 ));
			getHouse().actLoot.execute();
		}
	}
}
