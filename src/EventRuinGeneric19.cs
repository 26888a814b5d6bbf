/*
 * Builds a ruin encounter whose only option is a teleport through a tunnel; the nested action
 * takes its behaviour from EventActionTeleport and overrides only init, to set its label.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric19 : EventRuinGeneric
{
    public override void create()
    {
		addOption(new EventRuinGeneric19.EventActionTeleportTunnel());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt19");
    }

	[Serializable]
	public class EventActionTeleportTunnel : EventActionTeleport
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_follow_tunnel");
		}
	}
}
