/*
 * Runs the minstrel NPC encounter. The constructor sets its title and portrait and keeps it off
 * the road. load places a base sprite under each dispatch tile. dispatchOpt1 offers three choices,
 * each a nested EventAction that grants one kind of loot through a one-off EventActionLoot, ends
 * the event with kill and unlocks the same achievement.
 */
using System;

using UnityEngine;

[Serializable]
public class EventNPCMenestrel : EventNPCInteractive
{
	public EventNPCMenestrel()
	{
		this.title = TextManager.GetText("event_minstrel_name");

		this.spawnOnRoad = false;

		this.offsetYLabel = 4.0f;
		this.npc = EventLibrary.NPC.MENESTREL;
		this.radius = 0;

		this.portrait = "portrait_menestrel";
	}

	public override String txtIntro()
	{
		return TextManager.GetText("event_menestrel_intro");		
	}
	
	public override String txtOpt1()
	{
		return TextManager.GetText("event_menestrel_opt1");
	}

	public override void load()
	{
		base.load ();

		// One base sprite is instantiated for each dispatch tile and parented to that tile's UI
		// container. goSocle is reassigned on each pass, so after the loop it refers only to the
		// sprite of the last tile.
		foreach (Vector3 pos in this.dispatchTiles)
		{
			GameObject tilePrefab = EventLibrary.GetInstance().prefabSocleBatiment as GameObject;
			
			this.goSocle = GameObject.Instantiate(tilePrefab) as GameObject;
			this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(pos).containerUI.transform;
			// Local x and y are zeroed to centre the sprite on the tile, while z is copied from
			// the prefab so the prefab's depth is kept.
			this.goSocle.transform.localPosition = new Vector3(0, 0, tilePrefab.transform.localPosition.z);
		}
	}

	#region implemented abstract members of HexaEvent

	public override GameObject getSocle()
	{
		return EventLibrary.GetInstance().prefabSocleSelectedNpc as GameObject;
	}

	#endregion

	#region event cycle

	#region option 1

	public override void dispatchOpt1()
	{
		UIEventConfig uiEventConfig = new UIEventConfig(this);
		
		// Options are cleared first so that a repeated dispatch does not stack these three choices
		// on top of earlier ones.
		options.Clear();

		this.addOption(new EventActionAdvPositive());
		this.addOption(new EventActionAdvNeutral());
		this.addOption(new EventActionAdvNegative());

		uiEventConfig.addChoices(false);

		uiEventConfig.txtDescription = this.txtOpt1();

		UnitySingletonPersistent<UIGame>.Instance.display(uiEventConfig);
	}

	[Serializable]
	public class EventActionAdvPositive: EventAction
	{
		public EventActionAdvPositive()
		{

		}

		public override void init()
		{
			base.init();

			this.name = TextManager.GetText("event_choice_advpositive");
		}

		public override void execute()
		{
			// The loot action is set up in full before execute: it is linked to this event,
			// initialised, marked as not needing a visit, then given a rune loot and the result
			// text. The event is killed only after the loot has been executed.
			getEvent().options.Clear();

			EventActionLoot eventActionLoot = new EventActionLoot();
			eventActionLoot.evtLinked = this.getEvent();
			eventActionLoot.init();
			eventActionLoot.setNeedVisited(false);

			eventActionLoot.setLoot(new EventLootRune());
			eventActionLoot.txtLootCustom = TextManager.GetText("event_menestrel_opt1_res1");

			eventActionLoot.execute();

			this.getEvent().kill();

			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_MENESTREL");
		}
	}
	
	[Serializable]
	public class EventActionAdvNeutral: EventAction
	{
		public EventActionAdvNeutral()
		{

		}
		
		public override void init()
		{
			base.init();
			
			this.name = TextManager.GetText("event_choice_advneutral");
		}
		
		public override void execute()
		{
			getEvent().options.Clear();
			
			EventActionLoot eventActionLoot = new EventActionLoot();
			eventActionLoot.evtLinked = this.getEvent();
			eventActionLoot.init();
			eventActionLoot.setNeedVisited(false);
			
			eventActionLoot.setLoot(new EventLootGold());
			// All three choices use the same result text key and differ only in the loot they
			// grant.
			eventActionLoot.txtLootCustom = TextManager.GetText("event_menestrel_opt1_res1");
			
			eventActionLoot.execute();
			
			this.getEvent().kill();

			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_MENESTREL");
		}
	}
	
	[Serializable]
	public class EventActionAdvNegative: EventAction
	{
		public EventActionAdvNegative()
		{

		}
		
		public override void init()
		{
			base.init();
			
			this.name = TextManager.GetText("event_choice_advnegative");
		}
		
		public override void execute()
		{
			getEvent().options.Clear();
			
			EventActionLoot eventActionLoot = new EventActionLoot();
			eventActionLoot.evtLinked = this.getEvent();
			eventActionLoot.init();
			eventActionLoot.setNeedVisited(false);
			
			// This choice grants two potions through setNbItems(2), whose result is passed
			// straight to setLoot.
			eventActionLoot.setLoot(new EventLootPotion().setNbItems(2));
			eventActionLoot.txtLootCustom = TextManager.GetText("event_menestrel_opt1_res1");
			
			eventActionLoot.execute();
			
			this.getEvent().kill();
			
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_MENESTREL");
		}
	}
	#endregion
	#endregion
}
