/*
 * Stocks the merchant with two independent draws from the UNIQUE item category, half the number
 * the gypsy template draws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventMerchantUnique : EventMerchant
{
    public EventMerchantUnique()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        list.Add(ItemLibrary.getItemByCategory(ItemLibrary.ITEM_TYPE.UNIQUE));
        list.Add(ItemLibrary.getItemByCategory(ItemLibrary.ITEM_TYPE.UNIQUE));

        return list;
    }
}
