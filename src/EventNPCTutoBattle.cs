/*
 * Runs the battle tutorial given by the jester NPC as a menu of text pages. dispatch shows the
 * intro with a single continue choice. dispatchOpt1 builds a tree of EventActionSubEvent nodes:
 * six topics, each with optional sub-pages. Executing a node replaces the event's options with its
 * children plus an EventActionBack. Top-level topics go back to dispatchOpt1, and addChild points
 * each child back at its parent's execute, so each Back rebuilds the page one level up. Cancelling
 * closes the event window and switches the world map into battle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleEffect;
using BattleEffect.Conditional;
using Action = BattleEffect.Action;
using Filter = BattleEffect.Filter;

using Equipment;

[Serializable]
public class EventNPCTutoBattle : EventNPCInteractive {

	/// <summary>
	/// Set to dispatchOpt1 each time the topic menu is built. NonSerialized keeps the delegate out
	/// of standard .NET serialization.
	/// </summary>
	[NonSerialized]
	[DoNotSerialize]
	public System.Action lastAction;

	public EventNPCTutoBattle()
	{
		this.title = TextManager.GetText("npc_jester_name");
		
		this.spawnOnRoad = false;
		
		this.offsetYLabel = 4.0f;
		this.npc = EventLibrary.NPC.JESTER;
		this.radius = 0;
		
		this.portrait = "portrait_jester";
	}
	
	public override String txtIntro()
	{
		return TextManager.GetText("tutorial_battle_intro");		
	}
	
	public override String txtOpt1()
	{
		return TextManager.GetText("tutorial_world_opt1");
	}

	public override void load()
	{
		base.load ();

		// As in the other NPC events, one base sprite is placed for each dispatch tile, and
		// goSocle ends up pointing at the last one.
		foreach (Vector3 pos in this.dispatchTiles)
		{
			GameObject tilePrefab = EventLibrary.GetInstance().prefabSocleBatiment as GameObject;
			
			this.goSocle = GameObject.Instantiate(tilePrefab) as GameObject;
			this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(pos).containerUI.transform;
			this.goSocle.transform.localPosition = new Vector3(0, 0, tilePrefab.transform.localPosition.z);
		}
	}

	#region implemented abstract members of HexaEvent
	
	public override void dispatch()
	{
		UIEventConfig uiEventConfig = new UIEventConfig(this);
		
		// The intro page offers only this continue choice, which is linked back to this event.
		EventAction actContinue = new EventActionContinue();
		actContinue.init();
		actContinue.evtLinked = this;
		uiEventConfig.addChoice(actContinue);
		
		uiEventConfig.txtDescription = this.txtIntro();
		
		UnitySingletonPersistent<UIGame>.Instance.display(uiEventConfig);
	}

	public override void cancel(System.Action callback)
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_leave", WorldMap.GetInstance().gameObject);

		// The state change, the controller switch and the input unblocking run only in the close
		// callback, after the event window has finished closing.
		Singleton<UIWindowManager>.Instance.close(UIWindowManager.WORLDUI_WINDOWS.EVENT, delegate ()
		{	
			
			WorldMapState.GetInstance().changeStateHard(WorldMapState.State.Battle, 0.2f);
			
			Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattle);
			// Hides the UI's autoClose object, then releases world map input so the player can act
			// in the battle.
			UnitySingletonPersistent<UIGame>.Instance.autoClose.gameObject.SetActive(false);

			WorldMapUI.GetInstance().blockInput = false;
		});
	}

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
		
		// Options are cleared before the six topics are added, so returning here from a Back
		// rebuilds the menu without duplicates.
		options.Clear();

		lastAction = this.dispatchOpt1;

		// Each top-level topic sets its Back to dispatchOpt1, while addChild overwrites each
		// child's actionBack with the parent's execute. Example: Back on the dodge page runs this
		// topic's execute, which shows the basic-rules page again; Back there runs dispatchOpt1.
		this.addOption(new EventActionSubEvent()
		               .setName("event_choice_tuto_rule_base")
		               .setDescription("tutorial_battle_opt1")
		               .setActionBack(this.dispatchOpt1)
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_game_turn")
		          			.setDescription("tutorial_battle_opt1_res1")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_precision")
		          			.setDescription("tutorial_battle_opt1_res2")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_dodge")
		          			.setDescription("tutorial_battle_opt1_res3")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_damage")
		          			.setDescription("tutorial_battle_opt1_res4")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_counterattack")
		          			.setDescription("tutorial_battle_opt1_res5")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_pa")
		          			.setDescription("tutorial_battle_opt1_res7")
		               )
		);

		// Description keys do not follow section numbering strictly: critical and death blow use
		// opt1_res6 and opt1_res8 under the advanced rules.
		this.addOption(new EventActionSubEvent()
		               .setName("event_choice_tuto_rule_advanced")
		               .setDescription("tutorial_battle_opt2")
		               .setActionBack(this.dispatchOpt1)
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_aggro")
		          			.setDescription("tutorial_battle_opt2_res1")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_backstab")
		          			.setDescription("tutorial_battle_opt2_res2")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_critical")
		          			.setDescription("tutorial_battle_opt1_res6")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_death_blow")
		          			.setDescription("tutorial_battle_opt1_res8")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_armor")
		          			.setDescription("tutorial_battle_opt2_res3")
		          )
		);

		this.addOption(new EventActionSubEvent()
		               .setName("event_choice_tuto_fighters")
		               .setDescription("tutorial_battle_opt3")
		               .setActionBack(this.dispatchOpt1)
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_melee")
		          			.setDescription("tutorial_battle_opt3_res1")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_range")
		          			.setDescription("tutorial_battle_opt3_res2")
		          )
		);

		// Some names reuse text keys from elsewhere, such as ui_vigilance and ui_guard here and
		// the item potion names below.
		this.addOption(new EventActionSubEvent()
		               .setName("event_choice_tuto_skills")
		               .setDescription("tutorial_battle_opt4")
		               .setActionBack(this.dispatchOpt1)
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_skill_active")
		          			.setDescription("tutorial_battle_opt4_res1")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("event_choice_tuto_skill_passive")
		          			.setDescription("tutorial_battle_opt4_res2")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("ui_vigilance")
		          			.setDescription("tutorial_battle_opt4_res3")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("ui_guard")
		          			.setDescription("tutorial_battle_opt4_res4")
		          )
		);

		// This topic has no children, so its page shows only the description and a Back choice.
		this.addOption(new EventActionSubEvent()
		               .setName("event_choice_tuto_exhaust")
		               .setDescription("tutorial_battle_opt5")
		               .setActionBack(this.dispatchOpt1)
		);

		this.addOption(new EventActionSubEvent()
		               .setName("event_choice_tuto_potions")
		               .setDescription("tutorial_battle_opt6")
		               .setActionBack(this.dispatchOpt1)
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_heal_name")
		          			.setDescription("tutorial_battle_opt6_res1")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_strength_name")
		          			.setDescription("tutorial_battle_opt6_res2")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_speed_name")
		          			.setDescription("tutorial_battle_opt6_res3")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_pa_name")
		          			.setDescription("tutorial_battle_opt6_res4")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_invisibility_name")
		          			.setDescription("tutorial_battle_opt6_res5")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_robustness_name")
		          			.setDescription("tutorial_battle_opt6_res6")
		          )
		               .addChild(new EventActionSubEvent()
		          			.setName("item_potion_agility_name")
		          			.setDescription("tutorial_battle_opt6_res7")
		          )
		);

		uiEventConfig.addChoices();
		
		uiEventConfig.txtDescription = this.txtOpt1();
		
		UnitySingletonPersistent<UIGame>.Instance.display(uiEventConfig);
	}

	[Serializable]
	public class EventActionSubEvent : EventAction
	{	
		/// <summary>
		/// description holds already-translated text. actionBack is what this page's Back choice
		/// runs. childs keeps the sub-pages in the order they were added, which is the order in
		/// which they are added as options.
		/// </summary>
		private String description;
		private System.Action actionBack;
		private List<EventActionSubEvent> childs = new List<EventActionSubEvent>();

		public EventActionSubEvent()
		{
			
		}

		/// <summary>
		/// Both text setters look up the key through TextManager at call time and return this, so
		/// calls can be chained while the tree is built.
		/// </summary>
		public EventActionSubEvent setName(String value)
		{
			this.name = TextManager.GetText(value);
			return this;
		}

		public EventActionSubEvent setDescription(String value)
		{
			this.description = TextManager.GetText(value);
			return this;
		}

		public EventActionSubEvent addChild(EventActionSubEvent child)
		{
			// The child's Back is bound to this node's execute, replacing any value set on the
			// child before. A node added to two parents would keep only the last binding.
			child.setActionBack(this.execute);
			this.childs.Add(child);
			return this;
		}

		public EventActionSubEvent setActionBack(System.Action value)
		{
			this.actionBack = value;
			return this;
		}

		/// <summary>
		/// Replaces the event's options with this node's children, followed by a Back action
		/// carrying this node's actionBack, then shows this node's description. A leaf node
		/// therefore shows its text with Back as the only choice.
		/// </summary>
		public override void execute()
		{
			base.execute();

			UIEventConfig uiEventConfig = new UIEventConfig(this.getEvent());

			this.getEvent().options.Clear();

			foreach(EventActionSubEvent child in this.childs)
			{
				this.getEvent().addOption(child);
			}

			this.getEvent().addOption(new EventActionBack().setActionBack(this.actionBack));

			uiEventConfig.addChoices(false);
			
			uiEventConfig.txtDescription = this.description;
			
			UnitySingletonPersistent<UIGame>.Instance.display(uiEventConfig);
		}
	}


	[Serializable]
	public class EventActionBack : EventAction
	{	
		/// <summary>
		/// The delegate run when this choice is picked. The label comes from menu_back in init.
		/// </summary>
		private System.Action actionBack;
		
		public EventActionBack()
		{
			
		}
		public EventActionBack setActionBack(System.Action value)
		{
			this.actionBack = value;
			return this;
		}
		
		public override void init()
		{
			base.init();
			 
			this.name = TextManager.GetText("menu_back");
		}
		
		public override void execute()
		{
			base.execute();

			// A null delegate is skipped, so a Back without a target only runs the base execute.
			if (this.actionBack != null) 
			{
				this.actionBack();
			}
		}
	}
	#endregion
	#endregion
}
