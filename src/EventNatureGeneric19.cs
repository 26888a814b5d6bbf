/*
 * Defines a nature event with one option, following a tunnel. It is a teleport action whose
 * behavior comes from EventActionTeleport, and it costs 180 minutes (3 hours).
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric19 : EventNatureGeneric
{
	public EventNatureGeneric19()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionTeleportTunnel());
		
		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt19");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionTeleportTunnel : EventActionTeleport
	{
		public EventActionTeleportTunnel(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_follow_tunnel");
			elapseMinutes = 180;
		}
	}
	
	#endregion
}
