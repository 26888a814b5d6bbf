/*
 * Defines the wolf lord boss fight. On Normal difficulty it spawns on a road only until the
 * profile settings record a previous defeat; on other difficulties spawnOnRoad keeps its default.
 * dispatchOpt1 runs the base dispatch and then adds the fight option against UnitGroupLordWolf.
 * Winning sets the defeat flag on both the player and the profile settings, grants boss loot and
 * unlocks an achievement.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCLordWolf : EventNPCInteractive
{
	public EventNPCLordWolf()
	{
		this.title = TextManager.GetText("event_wolflord_name");
		// Only Normal difficulty consults the profile flag; otherwise spawnOnRoad is left as the
		// base class sets it.
		if(Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
		{
			this.spawnOnRoad = !ProfileSettings.GetInstance().hasDefeatLordWolf;
		}
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.LORDWOLF;
		this.portrait = "portrait_lordwolf";

	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_wolflord_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_wolflord_opt1");
	}
	
	public override string txtReward()
	{
		return TextManager.GetText("event_wolflord_ending");
	}
	
	public override void dispatchOpt1()
	{
		base.dispatchOpt1();
		UIEventConfig config = new UIEventConfig(this);
		this.battleUnitGroup = new UnitGroupLordWolf();
		this.addOption(this.actFight);
		config.addChoices();
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	public override void endFightWin()
	{
		base.endFightWin();
		
		// The profile flag set here is the one the constructor reads, so later wolf lords on
		// Normal difficulty stop spawning on roads.
		Player.GetInstance().defeatLordWolf = true;
		ProfileSettings.GetInstance().hasDefeatLordWolf = true;
		
		this.actReward.loot = new EventLootBoss();
		this.actReward.loot.init();
		this.actReward.execute();
		
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(this.actReward.loot);
		
		// Achievement
		Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_WOLF");
	}
}
