/*
 * Gypsy-typed merchant whose stock is four independent draws from the UNIQUE item category.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantGypsy : EventMerchant
{
    public EventMerchantGypsy()
        : base()
    {
    }

    public override void init()
    {
        // Set in init() because the base constructor calls it, so the type is ready before
        // generate() copies it.
        this.merchantType = MERCAHNT_TYPE.GYPSY;
        base.init();
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        list.Add(ItemLibrary.getItemByCategory(ItemLibrary.ITEM_TYPE.UNIQUE));
        list.Add(ItemLibrary.getItemByCategory(ItemLibrary.ITEM_TYPE.UNIQUE));
        list.Add(ItemLibrary.getItemByCategory(ItemLibrary.ITEM_TYPE.UNIQUE));
        list.Add(ItemLibrary.getItemByCategory(ItemLibrary.ITEM_TYPE.UNIQUE));

        return list;
    }
}
