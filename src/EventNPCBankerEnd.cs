/*
 * Runs the banker's repayment encounter, which spawns on a road with radius 1 and offers three
 * ways to settle: refund, hand over a book, or fight. dispatchOpt1 sets difficulty to HARD and
 * rebuilds the options: a refund action and a book action, each carrying a required item, plus the
 * shared fight action with a UnitGroupBanker battle group. The refund consumes
 * WorldConfig.npcBankerBorrowEnd gold, while the book action only shows text. Both of these
 * actions kill the event and unlock an achievement. Winning the fight grants boss loot through
 * actReward and unlocks the same achievement as the book choice.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCBankerEnd : EventNPCInteractive
{
	public EventNPCBankerEnd()
	{
		this.title = TextManager.GetText("event_banker_name");
		this.spawnOnRoad = true;
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.BANKER;
		this.radius = 1;
		this.portrait = "portrait_banker";

	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_banker_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_banker_end_opt1");
	}

	public override string txtReward()
	{
		return TextManager.GetText("event_ennemy_victoryh1");
	}
	
	public override void load()
	{
		base.load();
	}
	
	public override GameObject getSocle()
	{
		return EventLibrary.GetInstance().prefabSocleSelectedNpc;
	}
	
	public override void dispatchOpt1()
	{
		// Difficulty is set to HARD each time this screen is shown, before any choice is made.
		difficulty = DIFFICULTY.HARD;
		
		UIEventConfig config = new UIEventConfig(this);
		
		options.Clear();
		// setCheckItem(false) keeps the refund option listed; it is greyed out while the bag holds less
		// than the required gold.
		// EventActionRefund.execute then consumes the stored required quantity.
		this.addOption(new EventActionRefund().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, WorldConfig.npcBankerBorrowEnd)).setCheckItem(false));
		// The book action requires one UNIQUE_BOOKOFCORRUPT and is listed the same way as the
		// refund.
		this.addOption(new EventActionBookCorrupt().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFCORRUPT, 1)).setCheckItem(false));
		// The battle group is assigned before actFight is added, so the fight offered here is
		// against UnitGroupBanker.
		this.battleUnitGroup = new UnitGroupBanker();
		this.addOption(this.actFight);
		config.addChoices(false);
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	public override void endFightWin()
	{
		base.endFightWin();
		
		// A fresh EventLootBoss is created and initialised before actReward.execute, so the reward
		// paid is boss loot rather than whatever loot actReward held before.
		this.actReward.loot = new EventLootBoss();
		this.actReward.loot.init();
		this.actReward.execute();
		
		// The loot window shows the same loot object that the reward action just executed.
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(this.actReward.loot);
		
		// Achievement
		Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_TRAITOR");
	}
	
	[System.Serializable]
	public class EventActionRefund : EventAction
	{
		public EventActionRefund()
		{
			
		}
		
		public override void init()
		{
			base.init();
			// The repayment amount is formatted into the label from the same config value used as
			// the required gold quantity.
			this.name = StringUtils.Format(TextManager.GetText("event_choice_refund"), WorldConfig.npcBankerBorrowEnd);
		}
		
		public override void execute()
		{
			base.execute();
			
			// Consumption is skipped when no required item is set or its id is EMPTY. The gold
			// quantity comes from setItemRequired in dispatchOpt1.
			if(this.itemRequired != null && this.itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				// Gets the bag's item with that id and consumes the stored quantity from it. For
				// example, if npcBankerBorrowEnd were 10, ten gold would be removed.
				Item item = Bag.GetInventory().get(this.itemRequired.id);
				Bag.GetInventory().consume(item, this.itemRequired.quantity);
			}
			
			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			config.addChoices();
			config.txtDescription = TextManager.GetText("event_banker_end_opt1_res1");
			UnitySingletonPersistent<UIGame>.Instance.display(config);
			
			// The event is killed after the result screen is displayed and before the achievement
			// is unlocked.
			this.getEvent().kill();
			
			// Achievement
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_BORROW");
		}
	}
	
	[System.Serializable]
	public class EventActionBookCorrupt : EventAction
	{
		public EventActionBookCorrupt()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_corrupt");
		}
		
		public override void execute()
		{
			base.execute();
			
			// Follows the refund's sequence without touching the inventory: clear the options,
			// show the result text, kill the event, then unlock the achievement.
			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			config.addChoices();
			config.txtDescription = TextManager.GetText("event_banker_end_opt1_res2");
			UnitySingletonPersistent<UIGame>.Instance.display(config);
			
			this.getEvent().kill();
			
			// Achievement
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_TRAITOR");
		}
	}
}
