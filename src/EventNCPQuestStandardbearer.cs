/*
 * Two event classes run the StandardBearer companion quest; its End part puts a riddle gate before
 * the fight. dispatch leads to firstRiddle, and each riddle offers four answers of which exactly
 * one goes to repOk1, repOk2 or repOk3. Those three show the same success text but continue to
 * secondRiddle, thirdRiddle and goBattle in turn. Any wrong answer calls repNotOk, which sends the
 * player back to firstRiddle, so all three riddles must be answered correctly in a single pass.
 * goBattle queues UnitGroupQuestStandardbearer, and after a win Leave calls questSuccess. The
 * Start class supplies three intro texts plus the offer texts and portraits.
 */
using UnityEngine;

public class EventNCPQuestStandardbearerEnd : EventNCPQuestEnd
{
	public EventNCPQuestStandardbearerEnd () 
	{
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		// Same barn building and watermill title as the Paladin End. Both are written into
		// inherited fields before the base getters run.
		building = EventLibrary.BUILDING.NECRO_BARN;
		
		return base.getBuilding();
	}

	public override string getTitle ()
	{
		title = TextManager.GetText("event_watermill_name");
		
		return base.getTitle ();
	}

	public override void dispatch ()
	{
		// On a false result from dispatchEvent the riddles never start.
		if (!dispatchEvent())
			return;

		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_opt2"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), firstRiddle);
		UIGame.Instance.display(cfg);
	}

	public void firstRiddle()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_opt3"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		// The correct answer is the second choice, rep2. The other three answers all route to
		// repNotOk.
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep1"), repNotOk);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep2"), repOk1);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep3"), repNotOk);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep4"), repNotOk);
		UIGame.Instance.display(cfg);
	}

	public void secondRiddle()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_opt4"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep5"), repNotOk);
		// The correct answer is again the second choice, rep6.
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep6"), repOk2);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep7"), repNotOk);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep8"), repNotOk);
		UIGame.Instance.display(cfg);
	}

	public void thirdRiddle()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_opt5"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep9"), repNotOk);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep10"), repNotOk);
		// Here the correct answer moves to the third choice, rep11, so the right position is not
		// fixed across riddles.
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep11"), repOk3);
		cfg.addChoice(TextManager.GetText("event_mercquest_melic_rep12"), repNotOk);
		UIGame.Instance.display(cfg);
	}

	public void goBattle()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_opt6"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		// The fight group is queued only after all three riddles are passed, before
		// addChoices(false) builds the list.
		addUnitGroup(new UnitGroupQuestStandardbearer());
		cfg.addChoices(false);
		UIGame.Instance.display(cfg);
	}
	
	public override void endFightWin()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_opt7"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("event_choice_leave"), questSuccess);
		UIGame.Instance.display(cfg);
	}

	/// <summary>
	/// repOk1, repOk2 and repOk3 differ only in where Continue leads. That target is the only place
	/// progress through the riddles is kept; no counter field exists.
	/// </summary>
	public void repOk1 ()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_ok"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), secondRiddle);
		UIGame.Instance.display(cfg);
	}
	
	public void repOk2 ()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_ok"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), thirdRiddle);
		UIGame.Instance.display(cfg);
	}

	public void repOk3 ()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_ok"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), goBattle);
		UIGame.Instance.display(cfg);
	}

	/// <summary>
	/// A wrong answer at any riddle restarts from the first. For example, answering rep2, rep6 and
	/// then rep9 goes repOk1, secondRiddle, repOk2, thirdRiddle, repNotOk and back to firstRiddle,
	/// so rep2 must be chosen again.
	/// </summary>
	public void repNotOk ()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_melic_not_ok"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), firstRiddle);
		UIGame.Instance.display(cfg);
	}

	
	public override void questSuccess()
	{
		// Unlocks the StandardBearer quest and its achievement ahead of base.questSuccess.
		MetaGame.GetInstance().unlockNCPQuest(BattleConfig.UnitType.StandardBearer);
		AchievementLibrary.Instance.unlock("ACH_MELIC");
		
		base.questSuccess();
	}
}

public class EventNCPQuestStandardbearerStart : EventNCPQuestStart
{
	public EventNCPQuestStandardbearerStart () 
	{
		unitType = BattleConfig.UnitType.StandardBearer;
	}
	
	public override string getIntro1 ()
	{
		return TextManager.GetText("event_mercquest_melic_intro1");
	}
	
	public override string getIntro1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
	}
	
	public override string getIntro2 ()
	{
		return TextManager.GetText("event_mercquest_melic_intro2");
	}
	
	public override string getIntro2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
	}

	/// <summary>
	/// Among these Start classes, only this one overrides getIntro3 and getIntro3Portrait.
	/// </summary>
	public override string getIntro3 ()
	{
		return TextManager.GetText("event_mercquest_melic_intro3");
	}
	
	public override string getIntro3Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
	}
	
	public override string getOpt1 ()
	{
		return TextManager.GetText("event_mercquest_melic_opt1");
	}
	
	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
	}
	
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText("event_mercquest_melic_opt1_res1");
	}
	
	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
	}
	
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText("event_mercquest_melic_opt1_res2");
	}
	
	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.StandardBearer);
	}
	
	public override string getOpt1ChoiceOk ()
	{
		return TextManager.GetText("event_choice_accept");
	}
	
	public override string getOpt1ChoiceNotOk ()
	{
		return TextManager.GetText("event_choice_decline");
	}
}
