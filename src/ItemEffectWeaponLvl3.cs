/*
 * Configures a weapon pool of strength 3, critical 45 and IGNORE_ARMOR, the last built with no
 * value so its ranges are 0..0; no uniques are added.
 */
using System;


[System.Serializable]
public class ItemEffectWeaponLvl3 : ItemEffectPool
{
    public ItemEffectWeaponLvl3()
        : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;


        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 3f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_CRITICAL, 45f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.IGNORE_ARMOR));
    }
}
