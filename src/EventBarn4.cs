/*
 * Builds one barn encounter out of three choices, and each choice resolves through the house's
 * shared loot action. create registers the options and then calls base.create. A chosen option's
 * execute marks the event visited, sets the loot text, sets a loot source and runs that same
 * actLoot. The options differ only in their loot: gold, or building loot with a booster of 2 or of
 * 3.
 */
using UnityEngine;

[System.Serializable]
public class EventBarn4 : EventBarn
{
	public EventBarn4()
	{
	}
	
	/// <summary>
	/// Options are added before base.create runs, so whatever the base does with the option list
	/// sees all three.
	/// </summary>
	public override void create ()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionNormal2());
		addOption(new EventActionMercenary1());

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_watermill_opt4" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			// The label is derived from this duration: 540 / 60f = 9.0, which rounds to 9 and
			// fills the hours slot of the rest text.
			elapseMinutes = 540;
			int timeHours = Mathf.RoundToInt( elapseMinutes/60f );
			name = TextManager.GetText( "event_choice_help" ) +" "+  StringUtils.Format( TextManager.GetText( "ui_rest_hours" ), timeHours );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_watermill_opt4_res1" );
			// Gold loot configured with 2 items and a need count of 2; the loot object is built
			// fresh on each execute.
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2).setNbNeedItems(2));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_mess_up" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_watermill_opt4_res2" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(2));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();

			// This choice is gated on having a crossbow unit, and its loot booster is 3 where the
			// unguarded choice above uses 2.
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText( "event_choice_angry" );
		}

		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_watermill_opt4_res3" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(3));
			getHouse().actLoot.execute();
		}
	}
}
