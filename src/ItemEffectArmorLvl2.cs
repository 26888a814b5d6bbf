/*
 * Configures an effect pool of four stat entries with no uniques; each single-value entry has
 * equal min and max, so its roll is fixed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ItemEffectArmorLvl2 : ItemEffectPool
{
    public ItemEffectArmorLvl2()
        : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;


        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_DODGE, 15f));
        // The compound entry carries 1..1 for armor and 7..7 for dodge, and getEffect splits it
        // into ADD_ARMOR and INC_DODGE.
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR_INC_DODGE, 1, 1, 7, 7));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.REDUICE_DAMAGE, 1f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP, 5f));
    }
}
