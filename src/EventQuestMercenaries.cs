/*
 * Mercenary quest events, one class per unit type, with the three choices such a quest offers.
 * Each quest's create() stores its unit type, fetches the matching NPC from EventLibrary, runs the
 * base setup and then takes the unit's display name as its title. Its txt methods return localized
 * strings under per-unit keys, and getGroupBattle names the enemy group. EventActionFightMercenary
 * starts the battle with that group plus one unit of the quest's type on the player's side, and on
 * a win either offers EventActionHireMercenary or finishes the quest. The action classes reach
 * their quest through evtLinked, which getEvent() casts.
 */
using System;

using static BattleConfig;

[Serializable]
public class EventQuestAlchemist : EventQuestMercenary
{	
	public EventQuestAlchemist() : base()
	{
	
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_alchemist_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_alchemist_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_alchemist_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_alchemist_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_alchemist_res2");
	}
	
	/// <summary>
	/// unitType and npc are assigned before base.create, so both are set while it runs. title is
	/// assigned after it, so the unit's name replaces whatever base.create left in title. Every
	/// quest below keeps this order.
	/// </summary>
	public override void create()
	{
		this.unitType = UnitType.Alchimiste;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	/// <summary>
	/// The alchemist fights UnitGroupWolves; the other quests here use guard, bandit or
	/// quest-wizard groups.
	/// </summary>
	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupWolves();
	}
}

[Serializable]
public class EventQuestAssassin : EventQuestMercenary
{	
	public EventQuestAssassin() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_assassin_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_assassin_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_assassin_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_assassin_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_assassin_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.Assassin;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupGuard();
	}
}

[Serializable]
public class EventQuestBowman : EventQuestMercenary
{	
	public EventQuestBowman() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_bowman_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_bowman_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_bowman_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_bowman_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_bowman_res2");
	}
	
	public override void create()
	{
		// The bowman quest uses the Archer unit type, while its text keys say bowman.
		this.unitType = UnitType.Archer;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupGuard();
	}
}

[Serializable]
public class EventQuestCrossbowman : EventQuestMercenary
{	
	public EventQuestCrossbowman() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_crossbowman_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_crossbowman_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_crossbowman_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_crossbowman_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_crossbowman_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.CrossBowMan;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupGuard();
	}
}

[Serializable]
public class EventQuestMage : EventQuestMercenary
{	
	public EventQuestMage() : base()
	{
		
	}
	
	/// <summary>
	/// The mage quest reads its texts under wizard keys, while its unit type is Mage.
	/// </summary>
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_wizard_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_wizard_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_wizard_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_wizard_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_wizard_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.Mage;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupQuestWizard();
	}
}

/// <summary>
/// The fight choice of a mercenary quest. It sets up the battle from its quest and decides what the
/// player is offered after a win.
/// </summary>
[Serializable]
public class EventActionFightMercenary : EventActionFight
{	
	public EventActionFightMercenary() : base()
	{
		
	}
	
	/// <summary>
	/// Sets only the label and the battle flag; base.init is not called.
	/// </summary>
	public override void init()
	{
		this.name = TextManager.GetText("event_choice_fight");

		this.isBattle = true;
	}
	
	public override void execute()
	{
		// The enemy group and the back-reference to this action are stored on the quest before
		// base.execute runs, so both are in place during that call.
		getEvent().battleUnitGroup = getEvent().getGroupBattle();
		getEvent().actFight = this;
		
		base.execute();

		// After the base call, one new unit of the quest's type is created and added as a player
		// unit in the quest's battle parameters.
		Unit mercenary = CreateUnit.create(null, getEvent().unitType, 1, 0);
		getEvent().bParams.addPlayerUnit (mercenary);

	}
	
	public override void endFightWin()
	{
		// Clearing the options first removes the choices offered before the battle. alreadyBeat
		// records the win on the quest.
		getEvent().options.Clear();

		getEvent().alreadyBeat = true;

		UIEventConfig uiEventConfig = new UIEventConfig(this.getEvent());

		// Hiring is offered only with fewer than five army units on Normal difficulty. With 4
		// units on Normal the hire option is added. With 5 units, or with 4 units on another
		// difficulty, the quest is finished at once and no option is added here.
		if (Army.GetInstance().units.Count < 5 && Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
		{
			getEvent().addOption(new EventActionHireMercenary());
		}
		else
		{
			getEvent().questFinish();
		}

		// addChoices is called after the option list is settled, so the hire option, when it is
		// added, is among the choices shown.
		uiEventConfig.addChoices();
		
		uiEventConfig.txtDescription = getEvent().txtRes2();
		
		UnitySingletonPersistent<UIGame>.Instance.display(uiEventConfig);

		// The unit type is unlocked in MetaGame on every win, whether or not hiring was offered.
		MetaGame.GetInstance().unlockUnit(getEvent().unitType, 0);
	}

	public EventQuestMercenary getEvent()
	{
		// A cast that throws InvalidCastException when evtLinked is a different event type. The
		// other getEvent methods below behave the same way.
		return (EventQuestMercenary)this.evtLinked;
	}
}

/// <summary>
/// The choice offered after a won fight. It adds the quest's unit type to the army and closes the
/// quest.
/// </summary>
[Serializable]
public class EventActionHireMercenary : EventAction
{	
	public EventActionHireMercenary() : base()
	{
		
	}

	public override void init()
	{
		this.name = TextManager.GetText("event_choice_hire");
	}
	
	public override void execute()
	{
		// The unit joins the army before the quest is finished and the event cancelled;
		// base.execute runs last, after the quest's state has changed.
		Army.GetInstance().hireMetaGame(getEvent().unitType, 0);
		
		this.getEvent().questFinish();

		this.getEvent().cancel();

		base.execute();
	}

	public EventQuestMercenary getEvent()
	{
		return (EventQuestMercenary)this.evtLinked;
	}
}

/// <summary>
/// A choice that closes a mercenary quest without hiring.
/// </summary>
[Serializable]
public class EventActionCancel : EventAction
{	
	public EventActionCancel() : base()
	{
		
	}
	
	public override void init()
	{
		this.name = TextManager.GetText("event_choice_cancel");
	}
	
	public override void execute()
	{		
		// Cancels the event without calling questFinish, then runs the base action.
		this.getEvent().cancel();
		
		base.execute();
	}

	public EventQuestMercenary getEvent()
	{
		return (EventQuestMercenary)this.evtLinked;
	}
}

[Serializable]
public class EventQuestPaladin : EventQuestMercenary
{	
	public EventQuestPaladin() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_paladin_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_paladin_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_paladin_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_paladin_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_paladin_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.Paladin;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();
		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupGuard();
	}
}

[Serializable]
public class EventQuestScout : EventQuestMercenary
{	
	public EventQuestScout() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_scout_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_scout_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_scout_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_scout_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_scout_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.Scout;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupBandits();
	}
}

[Serializable]
public class EventQuestSpearman : EventQuestMercenary
{	
	public EventQuestSpearman() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_spearman_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_spearman_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_spearman_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_spearman_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_spearman_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.SpearMan;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();
		this.title = UnitUtils.getUnitName(this.unitType);
	}
	
	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupGuard();
	}
}

[Serializable]
public class EventQuestStandardBearer : EventQuestMercenary
{	
	public EventQuestStandardBearer() : base()
	{
		
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_quest_standardbearer_intro");
	}
	
	public override string txtAccept()
	{
		return TextManager.GetText("event_quest_standardbearer_accept");
	}
	
	public override string txtDecline()
	{
		return TextManager.GetText("event_quest_standardbearer_decline");
	}
	
	public override string txtRes1()
	{
		return TextManager.GetText("event_quest_standardbearer_res1");
	}
	
	public override string txtRes2()
	{
		return TextManager.GetText("event_quest_standardbearer_res2");
	}
	
	public override void create()
	{
		this.unitType = UnitType.StandardBearer;
		this.npc = EventLibrary.GetInstance().getNpc(this.unitType);
		
		base.create();

		this.title = UnitUtils.getUnitName(this.unitType);
	}

	public override UnitGroup getGroupBattle()
	{
		return new UnitGroupBandits();
	}
}
