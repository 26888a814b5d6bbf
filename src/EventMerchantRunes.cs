/*
 * Stocks the merchant from two loot rolls: a rune loot with quantity 3 and a rune-ring loot with
 * quantity 1. Each roll is materialised with makeItems() first.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantRunes : EventMerchant
{
    public EventMerchantRunes()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        EventLoot rune = new EventLootRune().setQt(3).generate();
        rune.makeItems();
        list.AddRange(rune.items);

        EventLoot rune2 = new EventLootRuneRing().setQt(1).generate();
        rune2.makeItems();
        list.AddRange(rune2.items);

        return list;
    }
}
