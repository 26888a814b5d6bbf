/*
 * A tutorial NPC on the world map that shows a menu of help topics built as a tree of
 * EventActionSubEvent options. dispatchOpt1 clears the event's options, adds the top-level topics
 * with their back action pointing to dispatchOpt1, and displays them. Picking a topic runs its
 * execute, which replaces the options with its children plus a back choice and shows its
 * description. addChild points each child's back action at the parent's execute, so going back
 * redraws the parent's level, and going back from a top-level topic rebuilds the root menu. Each
 * level shares the event's options list, clearing and refilling it before each display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventNPCTutoWorldMap : EventNPCInteractive
{
    /// <summary>
    /// A delegate, excluded from serialization.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    public System.Action lastAction;

    public EventNPCTutoWorldMap() : base()
    {
        title = TextManager.GetText("npc_jester_name");
        spawnOnRoad = false;
        offsetYLabel = 4f;
        npc = EventLibrary.NPC.JESTER;
        radius = 0;
        portrait = "portrait_jester";
    }

    public override string txtIntro()
    {
        return TextManager.GetText("tutorial_world_intro");
    }

    public override string txtOpt1()
    {
        return TextManager.GetText("tutorial_world_opt1");
    }

    public override void load()
    {
        base.load();
        // Places one pedestal per dispatch tile under that tile's UI container; goSocle keeps only
        // the last one instantiated.
        foreach (Vector3 position in this.dispatchTiles)
        {
            GameObject prefabSocleBatiment = EventLibrary.GetInstance().prefabSocleBatiment;
            this.goSocle = UnityEngine.Object.Instantiate(prefabSocleBatiment) as GameObject;
            this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(position).containerUI.transform;
            // x and y are zero so the pedestal sits at the container's origin, and z is copied
            // from the prefab.
            this.goSocle.transform.localPosition = new Vector3(0f, 0f, prefabSocleBatiment.transform.localPosition.z);
        }
    }

    public override GameObject getSocle()
    {
        // Returns the prefab itself, not an instance.
        return EventLibrary.GetInstance().prefabSocleSelectedNpc;
    }

    public override void dispatchOpt1()
    {
        UIEventConfig uIEventConfig = new UIEventConfig(this);
        // Clearing first stops repeated visits to the root menu from piling up topics.
        options.Clear();
        lastAction = new System.Action(dispatchOpt1);
        // This topic has no children, so executing it shows only its description and a back
        // choice.
        addOption(new EventActionSubEvent().setName("event_choice_tuto_quest").setDescription("tutorial_world_opt2").setActionBack(dispatchOpt1));
        // setActionBack here applies to the topic itself; each child's back action is set later by
        // addChild.
        addOption(new EventActionSubEvent().setName("event_choice_tuto_buildings").setDescription("tutorial_world_opt3").setActionBack(dispatchOpt1).addChild(new EventActionSubEvent().setName("event_choice_tuto_buildings").setDescription("tutorial_world_opt1_res1")).addChild(new EventActionSubEvent().setName("event_choice_tuto_taverns").setDescription("tutorial_world_opt1_res2")).addChild(new EventActionSubEvent().setName("event_choice_tuto_blacksmith").setDescription("tutorial_world_opt1_res3")));
        addOption(new EventActionSubEvent().setName("event_choice_tuto_team").setDescription("tutorial_world_opt4").setActionBack(dispatchOpt1).addChild(new EventActionSubEvent().setName("event_choice_tuto_mercenaries").setDescription("tutorial_world_opt2_res1")).addChild(new EventActionSubEvent().setName("event_choice_tuto_quests").setDescription("tutorial_world_opt2_res2")).addChild(new EventActionSubEvent().setName("event_choice_tuto_stuff").setDescription("tutorial_world_opt2_res3")));
        addOption(new EventActionSubEvent().setName("event_choice_tuto_items").setDescription("tutorial_world_opt5").setActionBack(dispatchOpt1).addChild(new EventActionSubEvent().setName("event_choice_tuto_food").setDescription("tutorial_world_opt3_res1")).addChild(new EventActionSubEvent().setName("event_choice_tuto_sell_items").setDescription("tutorial_world_opt3_res2")).addChild(new EventActionSubEvent().setName("event_choice_tuto_craft_items").setDescription("tutorial_world_opt3_res3")).addChild(new EventActionSubEvent().setName("event_choice_tuto_unique_items").setDescription("tutorial_world_opt3_res4")).addChild(new EventActionSubEvent().setName("event_choice_tuto_potions").setDescription("tutorial_world_opt3_res5")).addChild(new EventActionSubEvent().setName("event_choice_tuto_runes").setDescription("tutorial_world_opt3_res6")));
        addOption(new EventActionSubEvent().setName("event_choice_tuto_map").setDescription("tutorial_world_opt6").setActionBack(dispatchOpt1).addChild(new EventActionSubEvent().setName("event_choice_tuto_worldmap").setDescription("tutorial_world_opt4_res1")).addChild(new EventActionSubEvent().setName("event_choice_tuto_localmap").setDescription("tutorial_world_opt4_res2")));
        addOption(new EventActionSubEvent().setName("event_choice_tuto_timeelapsed").setDescription("tutorial_world_opt7").setActionBack(dispatchOpt1));
        addOption(new EventActionSubEvent().setName("event_choice_tuto_exhaust").setDescription("tutorial_world_opt8").setActionBack(dispatchOpt1));
        uIEventConfig.addChoices();
        uIEventConfig.txtDescription = txtOpt1();
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
    }

    [Serializable]
    public class EventActionSubEvent : EventAction
    {
        private string description;

        private System.Action actionBack;

        private List<EventActionSubEvent> childs = new List<EventActionSubEvent>();

        public EventActionSubEvent()
            : base()
        {
        }

        public EventActionSubEvent setName(string value)
        {
            // The key is resolved to text once, when the tree is built.
            this.name = TextManager.GetText(value);
            return this;
        }

        public EventActionSubEvent setDescription(string value)
        {
            this.description = TextManager.GetText(value);
            return this;
        }

        public EventActionSubEvent addChild(EventActionSubEvent child)
        {
            // Going back from the child re-runs the parent's execute, which rebuilds the parent's
            // level of options.
            child.setActionBack(new System.Action(this.execute));
            this.childs.Add(child);
            return this;
        }

        public EventActionSubEvent setActionBack(System.Action value)
        {
            this.actionBack = value;
            return this;
        }

        public override void execute()
        {
            base.execute();
            UIEventConfig uIEventConfig = new UIEventConfig(this.getEvent());
            // The back option is added after the children, so it is the last choice.
            this.getEvent().options.Clear();
            foreach (EventActionSubEvent current in this.childs)
            {
                this.getEvent().addOption(current);
            }
            // Top-level topics get their back action from setActionBack and children get theirs
            // from addChild; EventActionBack handles a null action.
            this.getEvent().addOption(new EventActionBack().setActionBack(this.actionBack));
            uIEventConfig.addChoices(false);
            uIEventConfig.txtDescription = this.description;
            UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        }
    }

    [Serializable]
    public class EventActionBack : EventAction
    {
        private System.Action actionBack;

        public EventActionBack()
            : base()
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
            // The label is set in init, so it is resolved when init runs, not at construction.
            this.name = TextManager.GetText("menu_back");
        }

        public override void execute()
        {
            base.execute();
            if (this.actionBack != null)
            {
                this.actionBack();
            }
        }
    }
}
