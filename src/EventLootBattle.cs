/*
 * Battle loot built by category: setup sets isCategory, so generate calls init. init draws two
 * rolls on easy difficulty and four otherwise. A roll that picks its only step appends the
 * descriptors of a freshly generated EventLootRandomItemBattle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class EventLootBattle : EventLoot
{
    public List<Unit> enemies;

    /// <summary>
    /// With OptionalField, serialized data that lacks this field still loads, leaving its default
    /// value.
    /// </summary>
    [OptionalField]
    public HexaEvent.DIFFICULTY difficulty;

    public EventLootBattle() : base()
    {
    }

    public EventLootBattle setDifficulty(HexaEvent.DIFFICULTY value)
    {
        this.difficulty = value;
        return this;
    }

    protected override void setup()
    {
        base.setup();
        this.isCategory = true;
    }

    public override void init()
    {
        PercentChooseSystemAction percentChooseSystemAction = new PercentChooseSystemAction();
        // This is the only step, with weight 40.
        percentChooseSystemAction.addStep(new System.Action(() =>
        {
            this.get(new EventLootRandomItemBattle());
        }), 40);
        int num = 1;
        if (this.difficulty == HexaEvent.DIFFICULTY.EASY)
        {
            num = 2;
        }
        else
        {
            num = 4;
        }
        for (int i = 0; i < num; i++)
        {
            System.Action result = percentChooseSystemAction.getResult();
            // getResult can return null, and then that roll adds nothing.
            if (result != null)
            {
                result();
            }
        }
    }
}
