/*
 * Always adds exactly one FIRECAMP entry to itemIDs, with no random choice.
 */
using System;

[Serializable]
public class EventLootFireCamp : EventLoot
{
    override public void generateItem()
    {
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FIRECAMP));
    }
}
