/*
 * Defines a quest event that supplies its intro, accept, decline and result texts from text keys
 * and ends in a fight with wolves. After base.dispatchResult, the options are cleared and actFight
 * becomes the only choice. After the fight is won, chooseReward runs.
 */
using System;

[Serializable]
public class EventCivilianGenericQuest1 : EventQuest
{
	
	public EventCivilianGenericQuest1() : base()
	{
	}
	public override string txtIntro()
	{
		return TextManager.GetText("event_genciv_opt21");
	}
	public override string txtAccept()
	{
		return TextManager.GetText("event_genciv_opt21_res1a");
	}
	public override string txtDecline()
	{
		return TextManager.GetText("event_genciv_opt21_res1b");
	}
	public override string txtRes1()
	{
		return TextManager.GetText("event_genciv_opt21b");
	}
	public override string txtRes2()
	{
		// There is no second result text; dispatchResult shows only txtRes1.
		return string.Empty;
	}
	public override void dispatchResult()
	{
		base.dispatchResult();
		UIEventConfig uIEventConfig = new UIEventConfig(this);
		// Options are cleared and actFight added before addChoices(false), so the screen offers
		// only the fight.
		this.options.Clear();
		this.battleUnitGroup = new UnitGroupWolves();
		this.addOption(this.actFight);
		uIEventConfig.addChoices(false);
		uIEventConfig.txtDescription = this.txtRes1();
		UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
	}
	public override void endFightWin()
	{
		base.endFightWin();
		// chooseReward runs after the base win handling has finished.
		this.chooseReward();
	}
}
