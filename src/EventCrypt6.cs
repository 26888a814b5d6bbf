/*
 * Defines a crypt variant with two choices: a 180-minute search that gives building loot with
 * booster 2, and a rest. The rest grants group XP, heals 2 and shows a description screen.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt6 : EventCrypt
{
	public EventCrypt6()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		addOption( new EventActionNormal2() );

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt6" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventActionSearchCustom
	{
		public override void init()
		{
			// Assigned before base.init() so the search setup uses 180 minutes.
			elapseMinutes = 180;
			base.init();
		}
		
		public override void execute()
		{
			setEventVisited();

			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt6_res1" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(2));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_rest" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// XP is granted before the heal; both affect the whole group and are applied at once,
			// with no time passing in this method.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			Army.GetInstance().groupGetHeal( 2 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt6_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
