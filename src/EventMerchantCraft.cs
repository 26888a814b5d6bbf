/*
 * Stocks a crafting merchant with exactly four materials, one of each: iron, cloth, leather or
 * silver, and gold.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantCraft : EventMerchant
{
    public EventMerchantCraft()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        list.Add(ItemLibrary.get(ItemLibrary.ITEM.CRAFT_IRON, 1));
        list.Add(ItemLibrary.get(ItemLibrary.ITEM.CRAFT_CLOTH, 1));

        // This branch is the only random part; the other three materials are fixed.
        if (RandomConfig.Range(0, 2) == 0)
        {
            list.Add(ItemLibrary.get(ItemLibrary.ITEM.CRAFT_LEATHER, 1));
        }
        else
        {
            list.Add(ItemLibrary.get(ItemLibrary.ITEM.CRAFT_SILVER, 1));
        }

        list.Add(ItemLibrary.get(ItemLibrary.ITEM.CRAFT_GOLD, 1));

        return list;
    }
}
