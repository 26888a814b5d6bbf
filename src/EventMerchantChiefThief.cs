/*
 * Merchant template typed as THIEF_MERCHANT whose stock is rune items picked by a random branch.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchantChiefThief : EventMerchant
{
    public EventMerchantChiefThief()
        : base()
    {
    }

    public override void init()
    {
        // Set before base.init(). Because the base constructor calls init(), the type is in place
        // before generate() reads merchantType.
        this.merchantType = MERCAHNT_TYPE.THIEF_MERCHANT;
        base.init();
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        // Either two level-4 weapon runes and one level-3 armor rune, or one weapon rune and two
        // armor runes. Either way the ring added below brings the total to four items.
        if (RandomConfig.Range(0, 2) == 0)
        {
            Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL4, 1);
            list.Add(item);

            Item item2 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL4, 1);
            list.Add(item2);

            Item item3 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL3, 1);
            list.Add(item3);
        }
        else
        {

            Item item4 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL4, 1);
            list.Add(item4);

            Item item6 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL3, 1);
            list.Add(item6);

            Item item7 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL3, 1);
            list.Add(item7);
        }

        Item item5 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_RING_LVL1, 1);
        list.Add(item5);

        return list;
    }
}
