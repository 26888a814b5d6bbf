/*
 * Two event classes run the Scout companion quest, and each of them holds a fight. The Start class
 * overrides evtDispatch to open on a screen that queues UnitGroupQuestScoutStart. Its endFightWin
 * then shows the recruitment offer built from the getOpt1 texts, with accept wired to opt1 and
 * decline to optLeave. The End class is set in the crypt and walks dispatch, opt3 and opt4; opt4
 * queues UnitGroupQuestScoutEnd. Winning that fight leads to questSuccess, which unlocks the Scout
 * quest and its achievement.
 */
using UnityEngine;

public class EventNCPQuestScoutEnd : EventNCPQuestEnd
{
	public EventNCPQuestScoutEnd () 
	{
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		building = EventLibrary.BUILDING.NECRO_CRYPT;
		
		return base.getBuilding();
	}


	public override string getTitle ()
	{
		title = TextManager.GetText("event_crypt_name");
		
		return base.getTitle ();
	}

	public override void dispatch ()
	{
		// A false result from dispatchEvent ends the method before any screen is built.
		if (!dispatchEvent())
			return;

		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_zoe_opt3"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), opt3);
		UIGame.Instance.display(cfg);
	}

	/// <summary>
	/// Middle dialogue screen. Its only choice is Continue, which leads to opt4.
	/// </summary>
	public void opt3()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_zoe_opt4"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), opt4);
		UIGame.Instance.display(cfg);
	}

	public void opt4()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_zoe_opt5"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
		// The group is queued before addChoices(false) builds the list of choices.
		addUnitGroup(new UnitGroupQuestScoutEnd());
		cfg.addChoices(false);
		UIGame.Instance.display(cfg);
	}
	
	public override void endFightWin()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_zoe_opt6"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
		cfg.addChoice(TextManager.GetText("event_choice_leave"), questSuccess);
		UIGame.Instance.display(cfg);
	}
	
	public override void questSuccess()
	{
		// The Scout unlock and its achievement are recorded before base.questSuccess.
		MetaGame.GetInstance().unlockNCPQuest(BattleConfig.UnitType.Scout);
		AchievementLibrary.Instance.unlock("ACH_ZOE");
		
		base.questSuccess();
	}
}

public class EventNCPQuestScoutStart : EventNCPQuestStart
{
	public EventNCPQuestScoutStart () 
	{
		unitType = BattleConfig.UnitType.Scout;
	}
	
	/// <summary>
	/// The text keys are shifted by one. zoe_opt1 is used by the opening fight screen in
	/// evtDispatch, so the offer uses zoe_opt2 and its results use zoe_opt2_res1 and zoe_opt2_res2.
	/// </summary>
	public override string getOpt1 ()
	{
		return TextManager.GetText("event_mercquest_zoe_opt2");
	}
	
	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
	}
	
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText("event_mercquest_zoe_opt2_res1");
	}
	
	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
	}
	
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText("event_mercquest_zoe_opt2_res2");
	}
	
	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
	}
	
	public override string getOpt1ChoiceOk ()
	{
		return TextManager.GetText("event_choice_accept");
	}
	
	public override string getOpt1ChoiceNotOk ()
	{
		return TextManager.GetText("event_choice_decline");
	}
	

	/// <summary>
	/// Replaces the inherited opening with a fight screen. The Scout start group is queued before
	/// addChoices(false) builds the list.
	/// </summary>
	public override void evtDispatch()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_zoe_opt1"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Scout);
		addUnitGroup(new UnitGroupQuestScoutStart());
		cfg.addChoices(false);
		UIGame.Instance.display(cfg);
	}
	
	public override void endFightWin ()
	{
		// The offer is built from this class's own overridden getters. Accept calls the inherited
		// opt1 and decline calls the inherited optLeave.
		UIEventConfig cfg = new UIEventConfig(this, getOpt1());
		cfg.portrait = getOpt1Portrait();
		cfg.addChoice(getOpt1ChoiceOk(), opt1);
		cfg.addChoice(getOpt1ChoiceNotOk(), optLeave);
		UIGame.Instance.display(cfg);
	}
}
