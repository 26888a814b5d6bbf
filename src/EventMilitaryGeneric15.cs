/*
 * Sets up a military event offering a fast search and a slow search, then defers to the base
 * create.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric15 : EventMilitaryGeneric
{
    public EventMilitaryGeneric15() : base()
    {
    }

    public override void create()
    {
        this.addOption(new EventActionSearchFast());
        this.addOption(new EventActionSearchSlow());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt15");
    }
}
