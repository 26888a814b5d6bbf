/*
 * Always adds exactly one GOLD entry to itemIDs, with no random choice.
 */
using System;

[Serializable]
public class EventLootGold : EventLoot
{
    override public void generateItem()
    {
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.GOLD));
    }
}
