/*
 * Builds a military event with a single option: a teleport action labeled with the follow-tunnel
 * text, whose teleport behavior comes from EventActionTeleport.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric20 : EventMilitaryGeneric
{
    public EventMilitaryGeneric20() : base()
    {
    }

    public override void create()
    {
        this.addOption(new EventActionTeleportTunnel());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt20");
    }


    [Serializable]
    public class EventActionTeleportTunnel : EventActionTeleport
    {
        public EventActionTeleportTunnel() : base()
        {
        }

        public override void init()
        {
            // Only the label is set here; everything else is inherited.
            this.name = TextManager.GetText("event_choice_follow_tunnel");
        }
    }
}
