/*
 * Builds the stock from four separate utility loot rolls, each configured with setNbNeedItems(1),
 * and appends whatever each roll produces.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantUtils : EventMerchant
{
    public EventMerchantUtils()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        // Each roll is a fresh EventLootUtils, so the four rolls are independent. The final item
        // count depends on how many items each roll makes.
        EventLoot critVal = new EventLootUtils().setNbNeedItems(1).generate();
        critVal.makeItems();
        list.AddRange(critVal.items);

        critVal = new EventLootUtils().setNbNeedItems(1).generate();
        critVal.makeItems();
        list.AddRange(critVal.items);

        critVal = new EventLootUtils().setNbNeedItems(1).generate();
        critVal.makeItems();
        list.AddRange(critVal.items);

        critVal = new EventLootUtils().setNbNeedItems(1).generate();
        critVal.makeItems();
        list.AddRange(critVal.items);

        return list;
    }
}
