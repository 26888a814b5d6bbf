/*
 * Defines a boss event whose fight is against UnitGroupDevBoss, using the GUARD_EASY NPC type. It
 * overrides dispatch instead of dispatchOpt1, so the fight option is offered straight away, with
 * the opt1 text as the description. Winning grants boss loot through actReward and shows it in the
 * loot window.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCDevBoss : EventNPCInteractive
{
	public EventNPCDevBoss()
	{
		// The title and texts are passed to TextManager as literal strings rather than the named
		// keys the other NPCs use.
		this.title = TextManager.GetText(@"42756c7761726b2053747564696f73");
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.GUARD_EASY;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText(string.Empty);
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText(@"596f7520617265206865726520746f20646566792042756c7761726b2053747964696f732720437265772e0d0a57652077696c6c2065787465726d696e61746520796f75722074696e7920637265772e0d0a5468697320697320776865726520796f75206469652e0d0a596f752077696c6c206e6576657220646973636f766572206f7572207365637265742e2e2e21");
	}
	
	public override string txtReward()
	{
		return TextManager.GetText(@"596f752066696e616c6c792064656665617465642074686520646576656c6f7065727321a5468617420776173206e6f7420737570706f73656420746f2068617070656e2ea536f20746f2072657761726420796f752077652077696c6c2074656c6c20796f75206120736563726574203a2057652061726520776f726b696e67206f6e20736f6d657468696e67206d6f726520616d626974696f757320616e642069742074616b657320706c61636520696e2073706163652ea4e6f77206c6561766520757320616c6f6e6521");
	}
	
	public override void dispatch()
	{
		UIEventConfig config = new UIEventConfig(this);
		// There is no options.Clear here, so actFight is added on top of any options already on
		// the event.
		this.battleUnitGroup = new UnitGroupDevBoss();
		this.addOption(this.actFight);
		config.addChoices();
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	public override void endFightWin()
	{
		base.endFightWin();
		
		// Uses the same reward sequence as the other bosses (a fresh EventLootBoss, init, execute,
		// then show), but unlocks no achievement.
		this.actReward.loot = new EventLootBoss();
		this.actReward.loot.init();
		this.actReward.execute();
		
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(this.actReward.loot);
	}
}
