/*
 * Sets up the thief master as a stationary trading NPC. create adds a trade action, whose merchant
 * stock comes from EventMerchantChiefThief, before base.create runs. load places a building
 * pedestal under each dispatch tile. dispatchOpt1 only shows the opt1 text over the options that
 * already exist.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCChiefThief : EventNPCInteractive
{
	public EventNPCChiefThief()
	{
		this.title = TextManager.GetText("npc_thiefmaster_name");
		this.spawnOnRoad = false;
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.LEADERTHIEF;
		this.radius = 0;
		this.portrait = "portrait_thiefmaster";
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_thiefmaster_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_thiefmaster_opt1");
	}
	
	public override void create()
	{
		// The trade action is added ahead of base.create. dispatchOpt1 never clears the options,
		// so this action stays listed.
		this.addOption(new EventActionTradeSpecial());
		
		base.create();
	}
	
	public override void load()
	{
		base.load();
		
		// Adds one pedestal per dispatch tile under that tile's UI container, keeping the prefab's
		// z offset. goSocle ends up holding only the last instance.
		foreach(Vector3 offset in this.dispatchTiles)
		{
			GameObject prefab = EventLibrary.GetInstance().prefabSocleBatiment;
			
			this.goSocle = GameObject.Instantiate(prefab) as GameObject;
			
			this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(offset).containerUI.transform;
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
		config.addChoices();
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	[System.Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		public EventActionTradeSpecial() : base()
		{
			
		}
		
		public override void create()
		{
			base.create();
			// The merchant is generated after base.create, so it replaces any merchant that the
			// base trade action set.
			this.merchant = new EventMerchantChiefThief().generate();
		}
	}

}
