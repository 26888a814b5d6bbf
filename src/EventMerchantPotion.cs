/*
 * Fills the stock from one potion loot roll with quantity 6, materialised with makeItems() before
 * its items are copied.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantPotion : EventMerchant
{
    public EventMerchantPotion()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        EventLoot loot = new EventLootPotion().setQt(6).generate();
        loot.makeItems();
        list.AddRange(loot.items);

        return list;
    }
}
