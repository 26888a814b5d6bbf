/*
 * Configures a weapon pool of three fixed stat entries (strength 2, critical 35 and BREAK_ARMOR
 * 2), with no uniques and percentUnique at 0.
 */
using System;


[System.Serializable]
public class ItemEffectWeaponLvl2 : ItemEffectPool
{
    public ItemEffectWeaponLvl2()
        : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;


        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 2f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_CRITICAL, 35f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.BREAK_ARMOR, 2f));
    }
}
