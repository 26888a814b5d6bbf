/*
 * Stocks one of each of the first four items returned by getItemSpeMercenary(). If that collection
 * holds fewer, all of them are used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventMerchantMarchantSpe : EventMerchant
{
    public EventMerchantMarchantSpe()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        int i = 0;
        foreach (ItemLibrary.ITEM iterm in MetaGame.GetInstance().getItemSpeMercenary())
        {
            list.Add(ItemLibrary.get(iterm, 1));
            i++;
            // The counter stops the loop after the fourth item.
            if(i == 4)
            {
                break;
            }
        }

        return list;
    }
}
