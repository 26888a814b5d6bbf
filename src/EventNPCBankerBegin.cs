/*
 * Presents the banker's first encounter, which offers a fixed gold loan that the player can take
 * or decline. dispatchOpt1 replaces the event's options with a borrow action and a decline action
 * and shows them. Borrowing adds WorldConfig.npcBankerBorrow gold, shows the gain, sets
 * hasBankerEnd on the floor record returned by getFloorCurrent(8), and kills the event. Declining
 * only shows a reply text and does not kill the event.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCBankerBegin : EventNPCInteractive
{
	public EventNPCBankerBegin()
	{
		this.title = TextManager.GetText("event_banker_name");
		this.spawnOnRoad = false;
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.BANKER;
		this.radius = 0;
		this.portrait = "portrait_banker";

	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_banker_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_banker_begin_opt1");
	}
	
	public override void load()
	{
		base.load();
		
		// Instantiates one building pedestal per dispatch tile and parents it under that tile's UI
		// container. goSocle holds only the last instance, so earlier pedestals are reachable only
		// through their parent tiles.
		foreach(Vector3 offset in this.dispatchTiles)
		{
			GameObject prefab = EventLibrary.GetInstance().prefabSocleBatiment;
			
			this.goSocle = GameObject.Instantiate(prefab) as GameObject;
			
			this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(offset).containerUI.transform;
			// The pedestal sits at the tile container's origin but keeps the prefab's own z
			// offset.
			this.goSocle.transform.localPosition = new Vector3(0f, 0f, prefab.transform.localPosition.z);
		}
	}
	
	public override GameObject getSocle()
	{
		return EventLibrary.GetInstance().prefabSocleSelectedNpc;
	}
	
	public override void dispatchOpt1()
	{
		UIEventConfig config = new UIEventConfig(this);
		
		// The options are cleared before adding, so the list holds only the borrow and decline
		// actions even if this screen is shown again.
		options.Clear();
		this.addOption(new EventActionBorrow());
		this.addOption(new EventActionDecline());
		config.addChoices(false);
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	[System.Serializable]
	public class EventActionBorrow : EventAction
	{
		public EventActionBorrow()
		{
			
		}
		
		public override void init()
		{
			base.init();
			// The loan amount is formatted into the label from the same config value that execute
			// credits, so the text matches the gold given.
			this.name = StringUtils.Format(TextManager.GetText("event_choice_borrow"), WorldConfig.npcBankerBorrow);
		}
		
		public override void execute()
		{
			base.execute();
			
			Bag.GetInventory().gainGold(WorldConfig.npcBankerBorrow);
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectGainGold(WorldConfig.npcBankerBorrow));
			
			UIEventConfig config = new UIEventConfig(this.getEvent());
			// Clearing the event's options before addChoices leaves the result screen without the
			// borrow and decline actions.
			this.getEvent().options.Clear();
			config.addChoices();
			config.txtDescription = TextManager.GetText("event_banker_begin_opt1_res1");
			UnitySingletonPersistent<UIGame>.Instance.display(config);
			
			// Apart from the gold, this floor flag is the only state the loan leaves behind.
			WorldFloorStore.GetInstance().getFloorCurrent(8).hasBankerEnd = true;
			
			// kill runs last, after the result screen is displayed and the floor flag is set.
			this.getEvent().kill();
		}
	}
	
	[System.Serializable]
	public class EventActionDecline : EventAction
	{
		public EventActionDecline()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_decline_prop");
		}
		
		public override void execute()
		{
			base.execute();
			
			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			config.addChoices();
			config.txtDescription = TextManager.GetText("event_banker_begin_opt1_res2");
			UnitySingletonPersistent<UIGame>.Instance.display(config);
		}
	}
}
