/*
 * Each generateItem call adds three fixed book descriptors, so with the default nbItems of 1 a
 * generate yields three entries for makeItems to shuffle.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootBook : EventLoot
{
    public EventLootBook() : base()
    {
    }

    public override void generateItem()
    {
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF));
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER));
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.UNIQUE_BOOKOFCORRUPT));
    }
}
