/*
 * Defines a crypt variant with five choices and no leave button on entry, so the player has to
 * pick one of them. Three choices are tied to required items, and only the silver choice consumes
 * its item in the code here. The runaway choice strips every remaining option and adds a zombie
 * group. Its follow-up screen is built with addChoices(false), unlike the others, and a won fight
 * pays out battle loot at the event's difficulty.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt2 : EventCrypt
{
	public EventCrypt2()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		// A stock search action set to use an invisibility potion, with a loot booster of 3 and
		// setCheckItem(false).
		addOption(new EventActionSearch().setUseItem(true).setDropBooster(3).setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_INVISIBILITY, 1 )));
		addOption( new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1 )));
		addOption( new EventActionItem2().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.CRAFT_SILVER, 1 ))  );
		addOption( new EventActionRunaway1() );

		// Hides the leave button on the entry screen; the runaway option below is the exit path
		// the player is offered instead.
		actEnter.displayLeave = false;
		
		base.create ();
	}
	
	public override void endFightWin()
	{
		// difficulty is not assigned in this class, so the battle loot uses whatever value the
		// house already holds.
		actLoot.txtLootCustom = battleUnitGroup.txtBattleSuccess();
		actLoot.setLoot(new EventLootBattle().setDifficulty(difficulty));
		
		actLoot.execute();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt2" );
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
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt2_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_bluff" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt2_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionItem2 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "item_craft_silver_name" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The item is consumed only when a real item is set; a null or EMPTY requirement skips
			// the inventory step and still grants the loot.
			if( itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY )
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt2_res3" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(3));
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionRunaway1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_leave" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The screen object is created before the house's options are cleared and the zombie
			// group is added.
			UIEventConfig info = new UIEventConfig(getHouse());
			
			// Clearing options removes all five choices, so none of them can be picked again at
			// this house.
			getHouse().options.Clear();
			getHouse().addUnitGroup(new UnitGroupPeasantZombie());
			
			// Unlike the other outcomes, which call addChoices(), this one passes false.
			info.addChoices( false );
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt2_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
