/*
 * Two event classes run the Mage companion quest. The Start class sets unitType to Mage and gives
 * the inherited EventNCPQuestStart flow its localized intro, offer and result texts, each with the
 * Mage portrait. The End class is set in the ruined church. It runs dispatch, then opt3, which
 * queues UnitGroupQuestMage and lets the base build the choice list with addChoices(false). Its
 * endFightWin shows a closing line whose Leave choice calls questSuccess, which unlocks the Mage
 * quest and its achievement before the base handling runs.
 */
using UnityEngine;

public class EventNCPQuestMageEnd : EventNCPQuestEnd
{
	public EventNCPQuestMageEnd () 
	{
		// This End class is the only one here whose constructor changes battleTileset; the other
		// End constructors are empty and keep the inherited value.
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		// The inherited building field is assigned on every call, just before deferring to the
		// base getter.
		building = EventLibrary.BUILDING.NECRO_RUINED_CHURCH;
		
		return base.getBuilding();
	}

	public override string getTitle ()
	{
		title = TextManager.GetText("event_church_name");
		
		return base.getTitle ();
	}
	
	public override void dispatch ()
	{
		// If dispatchEvent returns false the method stops, so no screen is shown and opt3 is never
		// reached.
		if (!dispatchEvent())
			return;

		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_erus_opt2"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
		cfg.addChoice(TextManager.GetText("story_choice_continue"), opt3);
		UIGame.Instance.display(cfg);
	}
	
	public void opt3()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_erus_opt3"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
		// The enemy group is queued before addChoices(false) builds the list, so it is already
		// added when those choices are displayed.
		addUnitGroup(new UnitGroupQuestMage());
		cfg.addChoices(false);
		UIGame.Instance.display(cfg);
	}
	
	public override void endFightWin()
	{
		UIEventConfig cfg = new UIEventConfig(this, TextManager.GetText("event_mercquest_erus_opt4"));
		cfg.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
		cfg.addChoice(TextManager.GetText("event_choice_leave"), questSuccess);
		UIGame.Instance.display(cfg);
	}
	
	public override void questSuccess()
	{
		// The Mage unlock and the achievement are recorded before base.questSuccess runs.
		MetaGame.GetInstance().unlockNCPQuest(BattleConfig.UnitType.Mage);
		AchievementLibrary.Instance.unlock("ACH_ERUS");
		
		base.questSuccess();
	}
}

public class EventNCPQuestMageStart : EventNCPQuestStart
{
	public EventNCPQuestMageStart () 
	{
		unitType = BattleConfig.UnitType.Mage;
	}

	public override string getIntro1 ()
	{
		return TextManager.GetText("event_mercquest_erus_intro1");
	}
	
	public override string getIntro1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
	}
	
	public override string getIntro2 ()
	{
		return TextManager.GetText("event_mercquest_erus_intro2");
	}
	
	public override string getIntro2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
	}	
	
	public override string getOpt1 ()
	{
		return TextManager.GetText("event_mercquest_erus_opt1");
	}
	
	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
	}
	
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText("event_mercquest_erus_opt1_res1");
	}
	
	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
	}
	
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText("event_mercquest_erus_opt1_res2");
	}
	
	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Mage);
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
