/*
 * Adds one ore to itemIDs, either copper, gold, iron or silver, by shuffling a fresh four-item
 * list and taking its first element.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventLootOre : EventLoot
{
    override public void generateItem()
    {
        List<ItemLibrary.ITEM> listItem = new List<ItemLibrary.ITEM>();
        listItem.Add(ItemLibrary.ITEM.CRAFT_COPPER);
        listItem.Add(ItemLibrary.ITEM.CRAFT_GOLD);
        listItem.Add(ItemLibrary.ITEM.CRAFT_IRON);
        listItem.Add(ItemLibrary.ITEM.CRAFT_SILVER);
        // The insertion order above is irrelevant once shuffled; index 0 is read afterwards, so
        // the list must stay non-empty.
        listItem.Shuffle();
        this.itemIDs.Add(new EventLootItem().setId(listItem[0]));
    }
}
