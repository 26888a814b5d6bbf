/*
 * Builds a traveller encounter with three options. Sharing food heals the group, and a generic
 * small search is offered. A MultiChoice talk option holds three outcomes: loot from an
 * already-opened chest, a text-only result, or a bandit fight whose win() pays battle loot scaled
 * by house difficulty.
 */
using System;

[Serializable]
public class EventCivilianGeneric16 : EventCivilianGeneric
{
	
	public EventCivilianGeneric16() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventCivilianGeneric16.EventActionShareFood());
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric16.EventActionTalkQuest1()).setChoice(new EventCivilianGeneric16.EventActionTalkQuest2()).setChoice(new EventCivilianGeneric16.EventActionTalkQuest3()).choose());
		this.addOption(new EventActionSearchLittle());
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt16");
	}
	[Serializable]
	public class EventActionShareFood : EventAction
	{
		
		public EventActionShareFood() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_share_food");
			// Sharing food costs the search time as well as healing the group by gainHPGroupLess.
			this.elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			this.setEventVisited();
			Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt16_res1");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionTalkQuest1 : EventAction
	{
		
		public EventActionTalkQuest1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_talk_quest");
			// This is the only talk outcome that sets elapseMinutes; the other two cost no time.
			this.elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			this.setEventVisited();
			this.getHouse().actLoot.loot.setChest(true);
			// The existing loot is switched to a chest and flagged opened before execute, so it
			// runs with the chest already marked open.
			this.getHouse().actLoot.loot.isChestOpened = true;
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt16_res2a");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionTalkQuest2 : EventAction
	{
		
		public EventActionTalkQuest2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_talk_quest");
		}
		public override void execute()
		{
			this.setEventVisited();
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt16_res2b");
			// This outcome gives no loot or army change, only a description and the house's
			// choices.
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionTalkQuest3 : EventAction
	{
		
		public EventActionTalkQuest3() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_talk_quest");
		}
		public override void execute()
		{
			this.setEventVisited();
			// Bandits are added with this action, so this class's win() pays battle loot at the
			// house difficulty and uses the group's success text.
			this.getHouse().addUnitGroup(new UnitGroupBandits(), this);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt16_res2c");
			uIEventConfig.addChoices(false);
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
		public override void win()
		{
			this.setEventVisited();
			this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
			this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
			this.getHouse().actLoot.execute();
		}
	}
}
