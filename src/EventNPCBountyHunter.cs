using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hunter who asks for one unit of the army, chosen at random and excluding the hero. Delivering
/// the unit removes it, and declining leads to a HARD fight.
/// </summary>
[System.Serializable]
public class EventNPCBountyHunter : EventNPCInteractive
{
	/// <summary>
	/// These fields are serialized so the demanded unit stays the same across repeated dispatches
	/// and reloads.
	/// </summary>
	public bool hasChoiceMercenary = false;
	public BattleConfig.UnitType mercenary = BattleConfig.UnitType.None;
	
	public EventNPCBountyHunter()
	{
		this.title = TextManager.GetText("event_bountyhunter_name");
		this.spawnOnRoad = true;
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.BOUNTYHUNTER;
		this.radius = 1;
		this.portrait = "portrait_bounty_hunter";
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_bountyhunter_intro");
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
	
	/// <summary>
	/// This shuffles the available non-hero units and stores the first unit's type. It returns
	/// false and leaves mercenary unchanged when the list is empty.
	/// </summary>
	public bool getMercenary()
	{
		List<Unit> units = Army.GetInstance().getUnitsAvailableWithoutHero();
		units.Shuffle();
		if(units.Count > 0)
		{
			this.mercenary = units[0].type;
			return true;
		}
		return false;
	}
	
	public override void dispatchOpt1()
	{
		difficulty = DIFFICULTY.HARD;
		
		bool available = false;
		
		// Choix du mercenaire
		if(!this.hasChoiceMercenary && this.getMercenary())
		{
			available = true;
			this.hasChoiceMercenary = true;
		}
		
		// Passage special, le serveur peut etre different du client si la décision est prise
		// lors d'un autre passage !
		if(Army.GetInstance().getUnit(this.mercenary) == null)
		{
			available = false;
			this.hasChoiceMercenary = false;
			if(this.getMercenary())
			{
				available = true;
				this.hasChoiceMercenary = true;
			}
		}
		
		// Lorsque l'on charge des data , si le mercenaire existe plus on en prend un vivant :
		if(!available)
		{
			// With no deliverable unit, the text still needs a name, so any available unit type is
			// shown but the Deliver option is left out.
			this.mercenary = Army.GetInstance().getAvailableUnitType();
		}
		
		UIEventConfig config = new UIEventConfig(this);
		
		// Deliver is added only when a real unit was found. Decline is always added, so there is
		// never an empty menu.
		options.Clear();
		if(available)
		{
			addOption(new EventActionDeliver());
		}
		
		addOption(new EventActionDecline());
		
		config.addChoices(false);
		config.txtDescription = StringUtils.Format(TextManager.GetText("event_bountyhunter_opt1"), UnitUtils.getUnitName(this.mercenary));
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	public override void endFightWin()
	{
		base.endFightWin();
		
		// Beating the hunter gives boss loot and the incorruptible achievement.
		this.actReward.loot = new EventLootBoss();
		this.actReward.loot.init();
		this.actReward.execute();
		
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(this.actReward.loot);
		
		// Achievement
		Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_INCORRUPTIBLE");
	}
	
	/// <summary>
	/// This removes the demanded unit from the army, ends the event and unlocks the corruptible
	/// achievement.
	/// </summary>
	[System.Serializable]
	public class EventActionDeliver : EventAction
	{
		public EventActionDeliver()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = StringUtils.Format(TextManager.GetText("event_choice_deliver"), UnitUtils.getUnitName(((EventNPCBountyHunter)this.getEvent()).mercenary));
		}
		
		public override void execute()
		{
			base.execute();
			
			// The unit is looked up again by its type at execution time, so the removed instance
			// is whichever unit getUnit returns for that type.
			Army.GetInstance().removeUnit(Army.GetInstance().getUnit(((EventNPCBountyHunter)this.getEvent()).mercenary));
			
			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			config.addChoices();
			config.txtDescription = StringUtils.Format(TextManager.GetText("event_bountyhunter_opt1_res1"), UnitUtils.getUnitName(((EventNPCBountyHunter)this.getEvent()).mercenary));
			UnitySingletonPersistent<UIGame>.Instance.display(config);
			
			this.getEvent().kill();
			
			// Achievement
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_CORRUPTIBLE");
		}
	}
	
	/// <summary>
	/// Declining does not end the event. It replaces the options with the fight against the
	/// hunter's group.
	/// </summary>
	[System.Serializable]
	public class EventActionDecline : EventAction
	{
		public EventActionDecline()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_decline");
		}
		
		public override void execute()
		{
			base.execute();

			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			
			// The battle group is assigned before actFight is added, so the fight uses the
			// hunter's units.
			this.getEvent().battleUnitGroup = new UnitGroupBountyHunter();
			this.getEvent().addOption(this.getEvent().actFight);

			config.addChoices(false);
			config.txtDescription = TextManager.GetText("event_bountyhunter_opt1_res2");
			UnitySingletonPersistent<UIGame>.Instance.display(config);
		}
	}
}
