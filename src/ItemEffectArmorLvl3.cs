/*
 * Configures an effect pool of three stat entries, including the compound ADD_ARMOR_REGEN_ARMOR,
 * with percentUnique 0 and no uniques added.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ItemEffectArmorLvl3 : ItemEffectPool
{
    public ItemEffectArmorLvl3()
        : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 1;

        // A single-value entry fixes min and max, so ADD_ARMOR 2f has a range of 2..2.
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 2f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR_REGEN_ARMOR, 1f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP, 7f));
    }
}
