/*
 * Sets up the gypsy as a stationary trading NPC, built the same way as the thief master. create
 * adds a trade action using EventMerchantGypsy stock before base.create runs. load puts a building
 * pedestal under each dispatch tile. dispatchOpt1 shows the opt1 text over the existing options
 * without clearing them.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCGypsy : EventNPCInteractive
{
	public EventNPCGypsy()
	{
		this.title = TextManager.GetText("event_bohemienne_name");
		this.spawnOnRoad = false;
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.GYPSY;
		this.radius = 0;
		this.portrait = "portrait_gypsy";
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_gypsy_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_gypsy_opt1");
	}
	
	public override void load()
	{
		base.load();
		
		// Adds one pedestal per dispatch tile, parented to that tile's UI container at its origin
		// but with the prefab's z. goSocle keeps only the last instance.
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
	
	public override void create()
	{
		// The trade action is added before base.create and is never removed by dispatchOpt1.
		this.addOption(new EventActionTradeSpecial());
		
		base.create();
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
			// The merchant is generated after base.create, replacing any merchant set by the base
			// trade action.
			this.merchant = new EventMerchantGypsy().generate();
		}
	}
}
