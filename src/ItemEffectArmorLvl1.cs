/*
 * Configures an effect pool of three fixed-value stat entries (dodge 10, armor 1 and HP 3), with
 * percentUnique 0 and no uniques added.
 */
using System;

[System.Serializable]
public class ItemEffectArmorLvl1 : ItemEffectPool
{
    public ItemEffectArmorLvl1():base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;


        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_DODGE, 10f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 1f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP, 3f));
    }
}
