/*
 * Always adds exactly one FOOD_FISH entry to itemIDs, with no random choice.
 */
using System;

[Serializable]
public class EventLootFish : EventLoot
{
    override public void generateItem()
    {
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_FISH));
    }
}
