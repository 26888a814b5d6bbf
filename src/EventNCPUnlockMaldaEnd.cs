/// <summary>
/// Closes the quest that recruits the dark druid, at the swamps. dispatch shows an opening screen
/// with no portrait, opt3 to opt6 step through dialogue alternating Hero and DarkDruid portraits,
/// and opt7 adds the quest's unit group and offers fight choices through addChoices(false). After a
/// win, endFightWin offers only a hire choice, which calls questSuccess. questSuccess unlocks the
/// DarkDruid unit, hires one into the army and then runs the base success handling. Unlike the
/// other end quests shown, it unlocks a unit rather than an NPC quest and awards no achievement.
/// </summary>
public class EventNCPUnlockMaldaEnd : EventNCPQuestEnd
{
	public EventNCPUnlockMaldaEnd() {
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		building = EventLibrary.BUILDING.NECRO_SWAMPS;
		return base.getBuilding ();
	}

	public override string getTitle ()
	{
		title = TextManager.GetText ("event_swamps_name");
		return base.getTitle ();
	}

	public override void dispatch ()
	{
		if (!dispatchEvent())
			return;
		
		// This first screen sets no portrait.
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_opt2"));
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt3);
		UIGame.Instance.display (eventStart);
	}

	public void opt3()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_opt3"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt4);
		UIGame.Instance.display (eventStart);
	}

	public void opt4()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_opt4"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt5);
		UIGame.Instance.display (eventStart);
	}

	public void opt5()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_opt5"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt6);
		UIGame.Instance.display (eventStart);
	}

	public void opt6()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_opt6"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt7);
		UIGame.Instance.display (eventStart);
	}

	public void opt7()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_opt7"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		// No continue callback is attached; the fight choices come from addChoices(false) after
		// the group is added.
		addUnitGroup (new UnitGroupQuestUnlockMalda());
		eventStart.addChoices (false);
		UIGame.Instance.display (eventStart);
	}

	public override void endFightWin ()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_hero_malda_opt8_v2"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		// Hire is the only choice, so a won fight always leads to questSuccess.
		evt2.addChoice (TextManager.GetText ("event_choice_hire"), questSuccess);
		UIGame.Instance.display (evt2);
	}

	public override void questSuccess ()
	{
		MetaGame.GetInstance ().unlockUnit (BattleConfig.UnitType.DarkDruid, 0);
		Army.GetInstance ().hire (BattleConfig.UnitType.DarkDruid, 0, 1, true);
		// The unit is unlocked and hired before the base success handling runs.
		base.questSuccess ();
	}
}
