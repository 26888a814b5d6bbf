/*
 * Defines the vampire boss fight. dispatchOpt1 runs the base dispatch, then adds the fight option
 * against UnitGroupVampire with the opt1 text. Winning grants boss loot through actReward and
 * shows it in the loot window, with no achievement.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCVampire : EventNPCInteractive
{
	public EventNPCVampire()
	{
		this.title = TextManager.GetText("event_vampire_name");
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.VAMPIRE;
		this.portrait = "portrait_vampire";
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_vampire_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_vampire_opt1");
	}
	
	public override void dispatchOpt1()
	{
		base.dispatchOpt1();
		UIEventConfig config = new UIEventConfig(this);
		// The battle group is assigned before actFight is added, so that option fights the vampire
		// group.
		this.battleUnitGroup = new UnitGroupVampire();
		this.addOption(this.actFight);
		config.addChoices();
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	public override void endFightWin()
	{
		base.endFightWin();
		
		this.actReward.loot = new EventLootBoss();
		this.actReward.loot.init();
		this.actReward.execute();
		
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(this.actReward.loot);
	}
}
