/*
 * Always adds exactly one FOOD_MEAT entry to itemIDs, with no random choice.
 */
using System;

[Serializable]
public class EventLootMeat : EventLoot
{
    override public void generateItem()
    {
        this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MEAT));
    }
}
