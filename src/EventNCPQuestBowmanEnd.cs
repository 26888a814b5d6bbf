/// <summary>
/// Runs the end of the archer quest at the swamps. dispatch shows one dialogue screen, and opt3
/// shows a second and sets up a fight with the bowman unit group through addChoices(false). After a
/// win, endFightWin shows a closing screen whose leave choice calls questSuccess, which unlocks the
/// Archer quest and its achievement before the base success handling.
/// </summary>
public class EventNCPQuestBowmanEnd : EventNCPQuestEnd
{
	public EventNCPQuestBowmanEnd() {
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

		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_halfarus_opt2"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Archer);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt3);
		UIGame.Instance.display (eventStart);
	}
	public void opt3()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_halfarus_opt3"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Archer);
		// No continue callback is attached here; the screen's choices come from addChoices(false)
		// once the group has been added.
		addUnitGroup (new UnitGroupQuestBowman());
		eventStart.addChoices (false);
		UIGame.Instance.display (eventStart);
	}

	public override void endFightWin ()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_halfarus_opt4"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Archer);
		evt3.addChoice (TextManager.GetText ("event_choice_leave"), questSuccess);
		UIGame.Instance.display (evt3);
	}


	public override void questSuccess ()
	{
		MetaGame.GetInstance ().unlockNCPQuest(BattleConfig.UnitType.Archer);
		Singleton<AchievementLibrary>.Instance.unlock ("ACH_HALFARUS");
		base.questSuccess ();
	}
}
