/*
 * Configures a ring effect pool of thirteen stat entries and no uniques, with nbStatWithoutUnique
 * set to 1 and percentUnique set to 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ItemEffectRingLvl1 : ItemEffectPool
{
    public ItemEffectRingLvl1() : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;

        // An entry built from a single int has equal min and max, so PERCENT_XP 30 rolls from
        // 30..30.
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.PERCENT_XP, 30));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.STUN, 30));
        // getEffect expands this entry into TELEPORT and INC_MOVE, and both parts draw from this
        // 2..2 range.
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.TELEPORT_INC_MOVE, 2));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_POWER_CRITICAL, 3));
        // A five-argument entry carries two ranges: range 1 is -4..-4 for HP and range 2 is 3..3
        // for strength, and getEffect turns them into INC_HP and INC_STRENGTH.
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEC_HP_INC_STRENGTH, -4, -4, 3, 3));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_RANGE, 1));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_INCOMING_DMG_INC_STRENGTH, 2, 2, 3, 3));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.SKILL_NO_PA, 1));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEC_ACCURACY_INC_STRENGTH, -50, -50, 4, 4));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEAL_DMG_AREA_ENDTURN, 1));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP_DEC_STRENGTH, 7, 7, -3, -3));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.HEAL_ENDTURN, 1));
        this.listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR_DEAL_DMG_ENDTURN, 3, 3, 1, 1));
    }
}
