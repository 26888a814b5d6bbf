/// <summary>
/// Runs the dark druid quest as two fights in a row. evtDispatch shows one screen. battle1 and
/// battle2 each reset options and bParams, add their own unit group and offer choices through
/// addChoices(false), and stepBattle tells endFightWin whether to start the second fight or the
/// closing screen. questSuccess unlocks the quest and its achievement, then cancels, passing a
/// world map state change only when every NPC quest is unlocked.
/// </summary>
public class EventNCPQuestMaldaStart : EventNCPQuestStart
{
	/// <summary>
	/// 1 while the first fight is running and 2 during the second; endFightWin branches on it.
	/// </summary>
	public int stepBattle = 1;

	public EventNCPQuestMaldaStart()
	{
		unitType = BattleConfig.UnitType.DarkDruid;
	}

	public override void evtDispatch ()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_malda_opt1"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		evt2.addChoice (TextManager.GetText ("story_choice_continue"), battle1);
		UIGame.Instance.display (evt2);
	}

	public void battle1()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_malda_opt2"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		options.Clear ();
		stepBattle = 1;
		bParams = null;
		addUnitGroup (new UnitGroupQuestMaldaStart1());
		evt2.addChoices (false);
		UIGame.Instance.display (evt2);
	}

	public void battle2()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_malda_opt3"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		options.Clear ();
		stepBattle = 2;
		bParams = null;
		addUnitGroup (new UnitGroupQuestMaldaStart2());
		evt2.addChoices (false);
		UIGame.Instance.display (evt2);
	}

	public void endBattle()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_malda_opt4"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.DarkDruid);
		evt3.addChoice (TextManager.GetText ("event_choice_leave"), questSuccess);
		UIGame.Instance.display (evt3);
	}

	public override void endFightWin ()
	{
		// Example: battle1 sets 1, so its win leads to battle2; battle2 sets 2, so its win leads
		// to endBattle.
		if (stepBattle == 1) {
			battle2 ();
		} else {
			endBattle ();
		}

	}


	public void questSuccess ()
	{
		MetaGame.GetInstance ().unlockNCPQuest(BattleConfig.UnitType.DarkDruid);
		Singleton<AchievementLibrary>.Instance.unlock ("ACH_MALDA");
		// The check runs after this quest's own unlock above, so finishing the last remaining
		// quest here makes it true.
		if (MetaGame.GetInstance().nPCQuestIsAllUnlocked())
			cancel (() => {
				WorldMapState.GetInstance().changeState(WorldMapState.State.NCPAllQuest);
			});
		else cancel ();
	}
}
