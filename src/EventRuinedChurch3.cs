/*
 * Third variant, made of a move-on choice, a small search, a SCROLL_REZ choice and a Mage choice.
 * Every nested action marks the event visited and ends on a UIEventConfig result screen with fresh
 * choices. The Mage choice grants that unit XP. The scroll choice spends one scroll from the bag
 * and then gives the whole group XP.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch3 : EventRuinedChurch
{
	public EventRuinedChurch3() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionSearchLittle());
		// The requirement is one SCROLL_REZ, which EventActionItem1.execute() consumes from the
		// bag.
		addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.SCROLL_REZ, 1 ) ));
		addOption(new EventActionMercenary1());
		
		base.create();
	}
	

	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt3" ); }


	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_move_on_to" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt3_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}		
	}


	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			// requiredUnit is set after base.init(), so the Mage value is the one execute() hands
			// to unitGainXP.
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText( "event_choice_disapprove" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt3_res2" );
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
			
			// This is skipped when itemRequired is null or EMPTY; with the create() setup, one
			// scroll is consumed.
			if (itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			
			// Here the scroll is spent before the XP is granted, and the grant uses gainXPGroup100
			// rather than the gainXPGroup50 used by EventHauntedManor3's scroll choice.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt3_res3" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
}
