/*
 * Holds one item effect as an id plus up to two numeric ranges, and turns it into concrete rolled
 * effects. getEffect draws values through getRandom and getRandom2 and returns new instances whose
 * effectValue and effectValue2 hold the results, splitting compound ids into two simple ones.
 * getDescription and equip read effectValue, which only rolled instances or clones carry, since
 * constructed templates keep it at 0. equip and unequip change a Unit only for INC_HP. The
 * alreadyHeals list persists on the instance across equip calls, so the no-double-heal rule holds
 * only while the same instance is reused.
 */
using System;
using System.Collections.Generic;

public class ItemEffectValue
{
    /// <summary>
    /// Effect kind. getEffect splits compound kinds such as DEC_MOVE_ADD_ARMOR into two simple
    /// kinds, which are the kinds getDescription has text for.
    /// </summary>
    public ItemLibrary.ITEM_EFFECT id;
    /// <summary>
    /// Bounds of the first roll, used by getRandom. They are stored as float but truncated to int
    /// when rolled, so 2.9 acts as 2.
    /// </summary>
    public float minValue1;
    public float maxValue1;

    /// <summary>
    /// Bounds of the second roll, used by getRandom2. Every constructor except the five-argument
    /// one leaves both at 0.
    /// </summary>
    public float minValue2;
    public float maxValue2;

    /// <summary>
    /// Rolled result, set on the instances getEffect builds; an instance made directly by a
    /// constructor keeps 0 here.
    /// </summary>
    public float effectValue;
    /// <summary>
    /// Only the simple branch of getEffect sets this; the parts of compound effects leave it at 0.
    /// </summary>
    public float effectValue2;

    /// <summary>
    /// Unit types that have already received the one-time life gain in equip. OptionalField lets
    /// serialized data that lacks this field still deserialize, in which case the field can be
    /// null, and the alreadyHeals getter repairs that.
    /// </summary>
    [System.Runtime.Serialization.OptionalField]
    public List<BattleConfig.UnitType> _alreadyHeals = new List<BattleConfig.UnitType>();


    // --------------------------

    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public ItemEffectValue()
    {
    }


    /// <summary>
    /// Constructeur sans valeur: on note 0..0
    /// </summary>
    public ItemEffectValue(ItemLibrary.ITEM_EFFECT id_)
    {
        // Leaves both ranges at 0..0; the pools use this for entries such as IMMUNE_CRITICAL,
        // MAX_DAMAGE and NO_MISS.
        this.id = id_;
        this.minValue1 = 0;
        this.maxValue1 = 0;
    }

    /// <summary>
    /// Contructeur avec valeur: tirag au sort entre value et value (autant dire valeur fixe)
    /// </summary>
    public ItemEffectValue(ItemLibrary.ITEM_EFFECT id_, float value)
    {
        // Fixed value: min and max are equal, so value 30 gives 30..30, and range 2 stays 0..0.
        this.id = id_;
        this.minValue1 = value;
        this.maxValue1 = value;
    }

    /// <summary>
    /// Constructeur avec fourchette de valeur
    /// </summary>
    public ItemEffectValue(ItemLibrary.ITEM_EFFECT id_, float min1_, float max1_)
    {
        // One range, as in INC_DODGE 5f, 10f in ArmorLvl4; range 2 stays 0..0.
        this.id = id_;
        this.minValue1 = min1_;
        this.maxValue1 = max1_;
    }

    /// <summary>
    /// Constructeur avec deux fourchettes de valeur
    /// </summary>
    public ItemEffectValue(ItemLibrary.ITEM_EFFECT id_, float min1_, float max1_, float min2_, float max2_)
    {
        // Two ranges for compound effects. getEffect gives range 1 to the first part and range 2
        // to the second, so DEC_HP_ADDARMOR -7, -5, 3, 3 yields INC_HP from -7..-5 and ADD_ARMOR
        // from 3..3.
        this.id = id_;
        this.minValue1 = min1_;
        this.maxValue1 = max1_;

        this.minValue2 = min2_;
        this.maxValue2 = max2_;
    }

    [DoNotSerialize]
    public List<BattleConfig.UnitType> alreadyHeals
    {
        get
        {
            // Recreates the list when it is null, so this getter never returns null.
            if (this._alreadyHeals == null)
            {
                this._alreadyHeals = new List<BattleConfig.UnitType>();
            }

            return this._alreadyHeals;
        }
        // The setter stores null as given, and the next get replaces it with an empty list.
        set { this._alreadyHeals = value; }
    }


    /// <summary>
    /// Copie la stat courante.
    /// </summary>
    public ItemEffectValue clone()
    {
        // Copies only the id and the rolled values. The ranges come back as 0..0, and the clone
        // gets its own empty alreadyHeals, so equipping the clone grants the life gain again.
        return new ItemEffectValue(this.id)
        {
            effectValue = this.effectValue,
            effectValue2 = this.effectValue2,
       };
    }

    /// <summary>
    /// Retire une valeur aléatoire entre les deux valeurs
    /// </summary>
    public float getRandom()
    {
        // Casts both bounds to int and passes max + 1 as the upper bound, so a 5..7 range calls
        // Range(5, 8) and a 0..0 range calls Range(0, 1).
        return RandomConfig.Range((int)minValue1, (int)maxValue1 + 1);
    }
    public float getRandom2()
    {
        // Works like getRandom but over range 2, which stays 0..0 unless the five-argument
        // constructor set it.
        return RandomConfig.Range((int)minValue2, (int)maxValue2 + 1);
    }

    public List<ItemEffectValue> getEffect()
    {
        // Returns a new list of one or two new instances each time, rolling afresh on every call
        // and leaving this instance unchanged.
        List<ItemEffectValue> listEffect = new List<ItemEffectValue>();

        // effet composées type:
        if (id == ItemLibrary.ITEM_EFFECT.DEC_MOVE_ADD_ARMOR)
        {
            //flinch mod: -1 move, +1 à +2 armor.
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_MOVE);
            // The first part of each compound kind rolls from range 1 and the second part from
            // range 2, except for TELEPORT_INC_MOVE below.
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            // For the DEC_MOVE_ADD_ARMOR entry -1, -1, 2, 2 in ArmorLvl4, this calls Range(-1, 0)
            // for INC_MOVE and Range(2, 3) for ADD_ARMOR.
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.ADD_ARMOR_REGEN_ARMOR)
        {
            // +1 Armor and +1 Armor Turn
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.REGEN_ARMOR);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.ADD_ARMOR_INC_DODGE)
        {
            // +1 Armor +7% dodge
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_DODGE);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.DEC_HP_ADDARMOR)
        {
            // -7 à -5 hp +3 armor
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.DEC_MOVE_INC_HP)
        {
            // -1 move +(5 à 7 hp)
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_MOVE);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.TELEPORT_INC_MOVE)
        {
            // teleport and move share the same roll
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.TELEPORT);
            // Both parts draw from range 1 through separate getRandom calls and range 2 is not
            // read, so with the ring's 2..2 entry each part gets the same bounds.
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_MOVE);
            secondEffect.effectValue = getRandom();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.DEC_HP_INC_STRENGTH)
        {
            // -hp, +strenght
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.INC_INCOMING_DMG_INC_STRENGTH)
        {
            // +(2-2)% incoming dmg, +(3-3) strenght, (unique)
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_INCOMING_DMG);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.DEC_ACCURACY_INC_STRENGTH)
        {
            //-50 accuracy, +4 strenght
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_ACCURACY);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.INC_HP_DEC_STRENGTH)
        {
            // +7 hp, -3 strenght
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else if (id == ItemLibrary.ITEM_EFFECT.ADD_ARMOR_DEAL_DMG_ENDTURN)
        {
            // +3 Armor, deal 1dmg every end turn.
            ItemEffectValue firstEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            firstEffect.effectValue = getRandom();
            listEffect.Add(firstEffect);

            ItemEffectValue secondEffect = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEAL_DMG_ENDTURN);
            secondEffect.effectValue = getRandom2();
            listEffect.Add(secondEffect);
        }
        else
        {   // simple effect
            // A non-compound kind keeps its id and gets both rolls; after a single-value
            // constructor, effectValue2 comes from the 0..0 range.
            ItemEffectValue simpleEffect = new ItemEffectValue(id);
            simpleEffect.effectValue = getRandom();
            simpleEffect.effectValue2 = getRandom2();
            listEffect.Add(simpleEffect);
        }

        return listEffect;
    }

    public string getDescription()
    {
        // Any kind without a case below, including every compound kind, leaves _desc empty before
        // formatting.
        string _desc = string.Empty;
        switch (this.id)
        {
            case ItemLibrary.ITEM_EFFECT.ADD_PA: _desc = TextManager.GetText("item_effect_add_pa"); break;
            case ItemLibrary.ITEM_EFFECT.HEAL: _desc = TextManager.GetText("item_effect_heal"); break;
            // GROUP_HEAL, DEAL_DMG_AREA_ENDTURN and DEAL_DMG_ENDTURN choose the singular text only
            // when effectValue is exactly 1, and the plural text otherwise, including when it is
            // 0.
            case ItemLibrary.ITEM_EFFECT.GROUP_HEAL: if (this.effectValue == 1) { _desc = TextManager.GetText("item_effect_group_heal_singular"); } else { _desc = TextManager.GetText("item_effect_group_heal_plural"); } break;
            case ItemLibrary.ITEM_EFFECT.INC_MOVE_TURN: _desc = TextManager.GetText("item_effect_inc_move_turn"); break;
            case ItemLibrary.ITEM_EFFECT.INC_STRENGTH_TURN: _desc = TextManager.GetText("item_effect_inc_strength_turn"); break;
            case ItemLibrary.ITEM_EFFECT.INVISIBLE: _desc = TextManager.GetText("item_effect_invisible_2"); break;
            case ItemLibrary.ITEM_EFFECT.ADD_ARMOR_MAGIC: _desc = TextManager.GetText("item_effect_add_armor_magic"); break;
            case ItemLibrary.ITEM_EFFECT.NEXT_ATK_CRITICAL: _desc = TextManager.GetText("item_effect_next_atk_critical"); break;
            case ItemLibrary.ITEM_EFFECT.ADD_ARMOR: _desc = TextManager.GetText("item_effect_armor"); break;
            case ItemLibrary.ITEM_EFFECT.INC_STRENGTH: _desc = TextManager.GetText("item_effect_strength"); break;
            case ItemLibrary.ITEM_EFFECT.INC_CRITICAL: _desc = TextManager.GetText("item_effect_critical"); break;
            case ItemLibrary.ITEM_EFFECT.INC_DODGE: _desc = TextManager.GetText("item_effect_dodge"); break;
            case ItemLibrary.ITEM_EFFECT.INC_ACCURACY: _desc = TextManager.GetText("item_effect_accuracy"); break;
            case ItemLibrary.ITEM_EFFECT.INC_MOVE: _desc = TextManager.GetText("item_effect_move"); break;
            case ItemLibrary.ITEM_EFFECT.INC_PA: _desc = TextManager.GetText("item_effect_inc_pa"); break;
            case ItemLibrary.ITEM_EFFECT.INC_MOVE_BATTLE: _desc = TextManager.GetText("item_effect_inc_move_battle"); break;
            case ItemLibrary.ITEM_EFFECT.INC_STRENGTH_BATTLE: _desc = TextManager.GetText("item_effect_inc_strength_battle"); break;
            case ItemLibrary.ITEM_EFFECT.INC_HP: _desc = TextManager.GetText("item_effect_hp"); break;
            case ItemLibrary.ITEM_EFFECT.INC_PERCENT_LIFE: _desc = TextManager.GetText("item_effect_inc_percent_life"); break;
            case ItemLibrary.ITEM_EFFECT.REGEN_ARMOR: _desc = TextManager.GetText("item_effect_regen_armor"); break;
            case ItemLibrary.ITEM_EFFECT.REDUICE_DAMAGE: _desc = TextManager.GetText("item_effect_reduice_damage"); break;
            case ItemLibrary.ITEM_EFFECT.IMMUNE_CRITICAL: _desc = TextManager.GetText("item_effect_immune_critical"); break;
            case ItemLibrary.ITEM_EFFECT.IMMUNE_AGGRO_OPPORTUNITY: _desc = TextManager.GetText("item_effect_immune_penalty_melee"); break;
            case ItemLibrary.ITEM_EFFECT.DODGE_INC_STRENGTH: _desc = TextManager.GetText("item_effect_dodge_inc_strenght"); break;
            case ItemLibrary.ITEM_EFFECT.HEALTH_INC_CRITICAL: _desc = TextManager.GetText("item_effect_health_inc_critical"); break;
            case ItemLibrary.ITEM_EFFECT.KNOCKBACK: _desc = TextManager.GetText("item_effect_knockback"); break;
            case ItemLibrary.ITEM_EFFECT.AUTO_DEFENSE_MOD: _desc = TextManager.GetText("item_effect_denfensive_pose_auto"); break;
            case ItemLibrary.ITEM_EFFECT.VIGILANCE_AUTO: _desc = TextManager.GetText("item_effect_vigilance_auto"); break;
            case ItemLibrary.ITEM_EFFECT.GUARD_AUTO: _desc = TextManager.GetText("item_effect_guard_auto"); break;
            case ItemLibrary.ITEM_EFFECT.INC_DMG_CRITICAL: _desc = TextManager.GetText("item_effect_inc_dmg_critical"); break;
            case ItemLibrary.ITEM_EFFECT.BLEEDING: _desc = TextManager.GetText("item_effect_bleeding"); break;
            case ItemLibrary.ITEM_EFFECT.STUN: _desc = TextManager.GetText("item_effect_stun"); break;
            case ItemLibrary.ITEM_EFFECT.POISON: _desc = TextManager.GetText("item_effect_poison"); break;
            case ItemLibrary.ITEM_EFFECT.CONFUSE: _desc = TextManager.GetText("item_effect_confuse"); break;
            case ItemLibrary.ITEM_EFFECT.BLIND: _desc = TextManager.GetText("item_effect_blind"); break;
            case ItemLibrary.ITEM_EFFECT.CRIPPLE: _desc = TextManager.GetText("item_effect_cripple"); break;
            case ItemLibrary.ITEM_EFFECT.IGNORE_ARMOR: _desc = TextManager.GetText("item_effect_ignore_armor"); break;
            case ItemLibrary.ITEM_EFFECT.COOLDOWN: _desc = TextManager.GetText("item_effect_cooldown_skill"); break;
            case ItemLibrary.ITEM_EFFECT.NO_STRENGTH_STUN: _desc = TextManager.GetText("item_effect_no_strength_stun"); break;
            case ItemLibrary.ITEM_EFFECT.LIFE_STEAL: _desc = TextManager.GetText("item_effect_life_steal"); break;
            case ItemLibrary.ITEM_EFFECT.PA_COST_STUN: _desc = TextManager.GetText("item_effect_pa_cost_stun"); break;
            case ItemLibrary.ITEM_EFFECT.MAX_DAMAGE: _desc = TextManager.GetText("item_effect_max_damage"); break;
            case ItemLibrary.ITEM_EFFECT.NO_MISS: _desc = TextManager.GetText("item_effect_no_miss"); break;
            case ItemLibrary.ITEM_EFFECT.MIDDLE_LIFE: _desc = TextManager.GetText("item_effect_middle_life"); break;
            case ItemLibrary.ITEM_EFFECT.BREAK_ARMOR: _desc = TextManager.GetText("item_effect_break_armor"); break;
            case ItemLibrary.ITEM_EFFECT.CRITICAL_STUN: _desc = TextManager.GetText("item_effect_critical_stun"); break;
            case ItemLibrary.ITEM_EFFECT.CRITICAL_LIFE_STEAL: _desc = TextManager.GetText("item_effect_critical_life_steal"); break;
            case ItemLibrary.ITEM_EFFECT.XP: _desc = TextManager.GetText("item_effect_xp"); break;
            case ItemLibrary.ITEM_EFFECT.PERCENT_XP: _desc = TextManager.GetText("item_effect_percent_xp"); break;
            case ItemLibrary.ITEM_EFFECT.TELEPORT: _desc = TextManager.GetText("item_effect_teleport"); break;
            case ItemLibrary.ITEM_EFFECT.TELEPORT_END_TURN: _desc = TextManager.GetText("item_effect_teleport_end_turn"); break;
            case ItemLibrary.ITEM_EFFECT.INC_POWER_CRITICAL: _desc = TextManager.GetText("item_effect_inc_power_critical"); break;
            case ItemLibrary.ITEM_EFFECT.INC_RANGE: _desc = TextManager.GetText("item_effect_inc_atk_range"); break;
            case ItemLibrary.ITEM_EFFECT.INC_INCOMING_DMG: _desc = TextManager.GetText("item_effect_inc_incomming_dmg"); break;
            case ItemLibrary.ITEM_EFFECT.SKILL_NO_PA: _desc = TextManager.GetText("item_effect_skill_no_pa"); break;
            case ItemLibrary.ITEM_EFFECT.DEAL_DMG_AREA_ENDTURN: if (this.effectValue == 1) { _desc = TextManager.GetText("item_effect_deal_dmg_area_endturn"); } else { _desc = TextManager.GetText("item_effect_deal_dmgs_area_endturn"); } break;
            case ItemLibrary.ITEM_EFFECT.HEAL_ENDTURN: _desc = TextManager.GetText("item_effect_heal_endturn"); break;
            case ItemLibrary.ITEM_EFFECT.DEAL_DMG_ENDTURN: if (this.effectValue == 1) { _desc = TextManager.GetText("item_effect_dmg_endturn"); } else { _desc = TextManager.GetText("item_effect_dmgs_endturn"); } break;
        }

        // Only the listed stat kinds get a leading plus, and only for positive values: INC_HP 5
        // becomes "+" plus its template, while a rolled INC_MOVE of -1 gets no prefix.
        if (effectValue > 0)
        {
            switch (id)
            {
                case ItemLibrary.ITEM_EFFECT.ADD_ARMOR:
                case ItemLibrary.ITEM_EFFECT.INC_STRENGTH:
                case ItemLibrary.ITEM_EFFECT.INC_CRITICAL:
                case ItemLibrary.ITEM_EFFECT.INC_DODGE:
                case ItemLibrary.ITEM_EFFECT.INC_ACCURACY:
                case ItemLibrary.ITEM_EFFECT.INC_MOVE:
                case ItemLibrary.ITEM_EFFECT.INC_HP: _desc = "+" + _desc; break;
            }
        }
        
        // Fills the template with effectValue; effectValue2 is not used for the text.
        return StringUtils.Format(_desc, effectValue);
    }


    /// <summary>
    /// Method called to equip an item.
    /// </summary>
    public void equip(Unit unit)
    {
        // Only INC_HP changes the unit here; for every other kind, equip and unequip do nothing.
        if (this.id == ItemLibrary.ITEM_EFFECT.INC_HP)
        {   // Increase or DEcrease Hp
            if (this.effectValue > 0)
            {   // Increment hp.
                // The cast truncates, so 5.9 raises lifeMax by 5. For example, with lifeMax 20,
                // lifeCurrent 12 and a value of 5, the first equip gives 25 and 17.
                unit.lifeMax += (int)this.effectValue;

                // Life is added once per unit type for this instance, so a later re-equip raises
                // lifeMax but not lifeCurrent. Because the key is unit.type, another unit of the
                // same type equipping this same instance gets no life gain either.
                if (!this.alreadyHeals.Contains(unit.type))
                {
                    unit.lifeCurrent += (int)this.effectValue;
                    alreadyHeals.Add(unit.type);
                }
            }
            else
            {   // Decrement hp (Always apply)
                // A negative value lowers lifeMax, so -7 takes 20 to 13, and current life is then
                // clamped to getInGameLifeMax() rather than to lifeMax directly.
                unit.lifeMax += (int)this.effectValue;
                if (unit.lifeCurrent > unit.getInGameLifeMax())
                    unit.lifeCurrent = unit.getInGameLifeMax();
            }
        }
    }


    /// <summary>
    /// Method called to unequip an item.
    /// </summary>
    public void unequip(Unit unit)
    {
        // This mirrors equip, with the sign of effectValue choosing the branch, so the value must
        // be the same at unequip as at equip for lifeMax to return to its earlier value.
        if (this.id == ItemLibrary.ITEM_EFFECT.INC_HP)
        {   // Increase or DEcrease Hp
            if (this.effectValue > 0)
            {   // Increment hp.
                // Removing a positive bonus lowers lifeMax and clamps current life, but
                // alreadyHeals keeps the unit type, so a later equip does not heal again.
                unit.lifeMax -= (int)this.effectValue;

                if (unit.lifeCurrent > unit.getInGameLifeMax())
                    unit.lifeCurrent = unit.getInGameLifeMax();
            }
            else
            {   // Decrement hp (Always apply)
                // Subtracting a negative value restores lifeMax, so -7 takes 13 back to 20, but
                // lifeCurrent is not raised.
                unit.lifeMax -= (int)this.effectValue;
            }
        }
    }
}
