/*
 * Builds a ruin encounter around a stone: an erode option resolved by EventActionMultiChoice to
 * either group damage or no effect, a search that only shows text, and a standard-bearer search
 * that trades group damage for unit XP. Each nested action costs search time, marks the event
 * visited, applies any effect to the army, then shows a result window built from the house.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric20 : EventRuinGeneric
{
    public override void create()
    {
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric20.EventActionErode1()).
				setChoice(new EventRuinGeneric20.EventActionErode2()).
				choose());
		addOption(new EventRuinGeneric20.EventActionSearchSpe());
		addOption(new EventRuinGeneric20.EventActionStandardBearer());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt20");
    }
	
	[Serializable]
	public class EventActionErode1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_erode_stone");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			// The damaging outcome; EventActionErode2 is the same action without the stat change
			// and with a different result text.
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			var window = new UIEventConfig(getHouse());
		
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt20_res1a");
			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionErode2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_erode_stone");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			var window = new UIEventConfig(getHouse());
		
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt20_res1b");
			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionSearchSpe : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			// Text only: costs search time without changing the army.
			setEventVisited();
			var window = new UIEventConfig(getHouse());
		
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt20_res2a");
			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionStandardBearer : EventAction
	{
		public override void init()
		{
			// The unit type set here is the one that receives XP in execute, while the damage that
			// follows hits the whole group, not only that unit.
			requiredUnit = BattleConfig.UnitType.StandardBearer;
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}	
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			var window = new UIEventConfig(getHouse());
		
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt20_res2b");
			
			UIGame.Instance.display(window);
		}
	}	
}
