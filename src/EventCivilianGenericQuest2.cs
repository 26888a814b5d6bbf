/*
 * Defines a quest event whose texts come from text keys and whose result leads to a fight with
 * bandits on the INTERIOR tileset. dispatchResult clears the options and offers only actFight.
 * After the fight is won, the base win handling runs and then chooseReward.
 */
using System;

[Serializable]
public class EventCivilianGenericQuest2 : EventQuest
{
	
	public EventCivilianGenericQuest2() : base()
	{
	}
	public override string txtIntro()
	{
		return TextManager.GetText("event_genciv_opt23");
	}
	public override string txtAccept()
	{
		return TextManager.GetText("event_genciv_opt23_res1a");
	}
	public override string txtDecline()
	{
		return TextManager.GetText("event_genciv_opt23_res1b");
	}
	public override string txtRes1()
	{
		return TextManager.GetText("event_genciv_opt23b");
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
		this.options.Clear();
		// Tileset and enemy group are both set before actFight is added, so the fight offered is
		// against bandits on an interior map.
		this.battleTileset = TilesetLibrary.TILESET.INTERIOR;
		this.battleUnitGroup = new UnitGroupBandits();
		this.addOption(this.actFight);
		uIEventConfig.addChoices(false);
		uIEventConfig.txtDescription = this.txtRes1();
		UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
	}
	public override void endFightWin()
	{
		base.endFightWin();
		this.chooseReward();
	}
}
