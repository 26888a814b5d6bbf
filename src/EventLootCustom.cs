/*
 * Loot filled by callers through addItem. generate does nothing, so added entries survive, and
 * setup fixes loot-wide quantity to 1..1.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootCustom : EventLoot
{
    public EventLootCustom() : base()
    {
    }

    protected override void setup()
    {
        base.setup();
        this.isCategory = true;
        this.setQt(1);
    }

    public override EventLoot generate()
    {
        return this;
    }
}
