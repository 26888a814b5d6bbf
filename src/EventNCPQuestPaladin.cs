/*
 * Two event classes run the Paladin companion quest. The End class uses the barn building with the
 * watermill title. Its dispatch goes straight to queuing UnitGroupQuestPaladin and the base choice
 * list, with no dialogue step in between. Its endFightWin offers Leave, which calls questSuccess
 * to unlock the Paladin quest and achievement before the base handling. The Start class only sets
 * unitType to Paladin and returns the texts and portraits that the inherited start flow asks for.
 */
using UnityEngine;

public class EventNCPQuestPaladinEnd : EventNCPQuestEnd
{
	public EventNCPQuestPaladinEnd () 
	{
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		// The building is the barn while getTitle uses the watermill name. Each value is written
		// into its inherited field just before the matching base getter runs.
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
		// When dispatchEvent returns false the method returns early, so the Paladin group is never
		// added.
		if (!dispatchEvent())
			return;

		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_theogal_opt2"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
		// Unlike the Mage, Scout and SpearMan End events, this one queues the enemy group on the
		// very first screen.
		addUnitGroup(new UnitGroupQuestPaladin());
		cfg.addChoices(false);
		UIGame.Instance.display(cfg);
	}
	
	public override void endFightWin()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_theogal_opt3"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
		cfg.addChoice(TextManager.GetText("event_choice_leave"), questSuccess);
		UIGame.Instance.display(cfg);
	}
	
	public override void questSuccess()
	{
		// Unlock and achievement come before the base success handling.
		MetaGame.GetInstance().unlockNCPQuest(BattleConfig.UnitType.Paladin);
		AchievementLibrary.Instance.unlock("ACH_THEOGAL");
		
		base.questSuccess();
	}
}

public class EventNCPQuestPaladinStart : EventNCPQuestStart
{
	public EventNCPQuestPaladinStart () 
	{
		unitType = BattleConfig.UnitType.Paladin;
	}
	
	public override string getIntro1 ()
	{
		return TextManager.GetText("event_mercquest_theogal_intro1");
	}
	
	public override string getIntro1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
	}
	
	public override string getIntro2 ()
	{
		return TextManager.GetText("event_mercquest_theogal_intro2");
	}

	public override string getIntro2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
	}

	public override string getOpt1 ()
	{
		return TextManager.GetText("event_mercquest_theogal_opt1");
	}
	
	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
	}

	public override string getOpt1Res1 ()
	{
		return TextManager.GetText("event_mercquest_theogal_opt1_res1");
	}
	
	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
	}

	public override string getOpt1Res2 ()
	{
		return TextManager.GetText("event_mercquest_theogal_opt1_res2");
	}
	
	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Paladin);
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
