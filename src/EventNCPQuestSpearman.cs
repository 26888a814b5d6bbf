/*
 * Two event classes run the SpearMan companion quest. The End class uses the crypt building and
 * title, like the Scout End. It walks three screens, dispatch, opt3 and opt4, each with a single
 * Continue choice, until opt4 queues UnitGroupQuestSpearman and the base choices. Its endFightWin
 * offers Leave, which calls questSuccess to unlock the SpearMan quest and achievement before the
 * base handling. The Start class only provides the darion texts and the SpearMan portraits to the
 * inherited start flow.
 */
using UnityEngine;

public class EventNCPQuestSpearmanEnd : EventNCPQuestEnd
{
	public EventNCPQuestSpearmanEnd () 
	{
	}
	
	public override EventLibrary.BUILDING getBuilding ()
	{
		// The crypt building and crypt title are the same ones the Scout End event uses. Each is
		// set in its inherited field just before the base getter runs.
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
		// If dispatchEvent returns false, nothing is displayed and the chain stops here.
		if (!dispatchEvent())
			return;

		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_darion_opt2"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), opt3);
		UIGame.Instance.display(cfg);
	}
	
	/// <summary>
	/// Middle screen of the chain. It has only a Continue choice, which leads to opt4.
	/// </summary>
	public void opt3()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_darion_opt3"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), opt4);
		UIGame.Instance.display(cfg);
	}
	
	public void opt4()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_darion_opt4"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
		// The SpearMan group is added before addChoices(false) builds the choices that are shown
		// with it.
		addUnitGroup(new UnitGroupQuestSpearman());
		cfg.addChoices(false);
		UIGame.Instance.display(cfg);
	}
	
	public override void endFightWin()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_darion_opt5"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
		cfg.addChoice(TextManager.GetText("event_choice_leave"), questSuccess);
		UIGame.Instance.display(cfg);
	}
	
	public override void questSuccess()
	{
		// Unlocks the quest for BattleConfig.UnitType.SpearMan and grants the achievement, then
		// runs the base handling.
		MetaGame.GetInstance().unlockNCPQuest(BattleConfig.UnitType.SpearMan);
		AchievementLibrary.Instance.unlock("ACH_DARION");

		base.questSuccess();
	}
}

public class EventNCPQuestSpearmanStart : EventNCPQuestStart
{
	public EventNCPQuestSpearmanStart () 
	{
		// unitType is set here for the inherited start flow. Every portrait getter below returns
		// the SpearMan sprite name.
		unitType = BattleConfig.UnitType.SpearMan;
	}
	
	public override string getIntro1 ()
	{
		return TextManager.GetText("event_mercquest_darion_intro1");
	}
	
	public override string getIntro1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
	}
	
	public override string getIntro2 ()
	{
		return TextManager.GetText("event_mercquest_darion_intro2");
	}
	
	public override string getIntro2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
	}	
	
	public override string getOpt1 ()
	{
		return TextManager.GetText("event_mercquest_darion_opt1");
	}
	
	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
	}
	
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText("event_mercquest_darion_opt1_res1");
	}
	
	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
	}
	
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText("event_mercquest_darion_opt1_res2");
	}
	
	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.SpearMan);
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
