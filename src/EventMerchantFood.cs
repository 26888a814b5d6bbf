/*
 * Fills the stock from one food loot roll set to 4 items. makeItems() must run before loot.items
 * is read.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantFood : EventMerchant
{
    public EventMerchantFood()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        EventLoot loot = new EventLootFood().setNbItems(4).generate();
        loot.makeItems();
        list.AddRange(loot.items);

        return list;
    }
}
