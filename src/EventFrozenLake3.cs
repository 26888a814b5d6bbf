/*
 * Runs the third frozen lake variant, which has no own result logic. It offers only the inherited
 * fish and search actions, under its own entry text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventFrozenLake3 : EventFrozenLake
{
    //====================================================
    public EventFrozenLake3()
    {
    }

    //====================================================
    public override void create()
    {
        addOption(new EventActionFish());
        addOption(new EventActionSearch());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_frozenlake_opt3");
    }

}
