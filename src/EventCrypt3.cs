/*
 * Defines a crypt variant with two timed searches and a rest option. The first search yields a
 * unique compass after 120 minutes. The second takes 540 minutes and gives only a text outcome.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt3 : EventCrypt
{
	public EventCrypt3()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		addOption( new EventActionNormal2() );
		addOption( new EventActionRest() );

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt3" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventActionSearchCustom
	{
		public override void init()
		{
			// The duration is assigned before base.init(), so the search base initialization runs
			// with 120 already set.
			elapseMinutes = 120;
			base.init();
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt3_res1" );
			// This compass is the item the compass choice in the fourth crypt variant requires.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_COMPASS).setQt(1));
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionNormal2 : EventActionSearchCustom
	{
		public override void init()
		{
			// The longest search here (540 minutes) produces no loot, only a description screen.
			elapseMinutes = 540;
			base.init();
		}

		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt3_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
