/*
 * Always adds exactly one LOCKPICK entry to itemIDs, with no random choice.
 */
using System;

[Serializable]
public class EventLootLockpick : EventLoot
{
    override public void generateItem()
    {
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.LOCKPICK));
    }
}
