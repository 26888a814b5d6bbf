/*
 * Runs the fifth prison variant, which offers only the inherited rest action under its own entry
 * text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventPrison5 : EventPrison
{
    //====================================================
    public EventPrison5()
	{
		
    }

    //====================================================
    public override void create()
    {
        addOption(new EventActionRest());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_prison_opt5");
    }
}
