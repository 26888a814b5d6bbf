/// <summary>
/// Passive skill that turns an equipped item's effects into buffs on its character. initSkill marks
/// the skill passive and runs the base init, then handles each ItemEffectValue in item.effects. For
/// each one it creates a buff with duration -1 and copies effectValue (cast to int), a fixed value
/// or a flag into the matching field. It then registers the buff with BuffManager. item must be set
/// before initSkill. An effect id without a case adds nothing.
/// </summary>
[System.Serializable]
public class SkillStuff : Skill
{
    #region VARIABLES

    /// <summary>
    /// Must be assigned before initSkill, which reads item.effects at once.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    public Item item;
    #endregion

    #region CONSTRUCTORS

    public SkillStuff()
    {

    }

    public override void initSkill() {
		// The flags are set before base.initSkill so the base setup sees a passive skill.
		isSkill = true;
        isPassive = true;
		base.initSkill();

        #region APPLY EFFECT ITEM

        // Each effect gets its own buff, so two entries with the same id stack as two separate
        // buffs.
        foreach (ItemEffectValue effect in item.effects)
        {
            // Reset per effect; the local is only used inside the case that fills it.
            Buff buff = null;

            switch (effect.id)
            {
                case ItemLibrary.ITEM_EFFECT.INC_STRENGTH:
                {
                    buff = Buff.create(character);
                    // Every buff created in this switch uses a duration of -1.
                    buff.duration = -1;
                    // The int cast truncates a fractional value toward zero, so 2.7 becomes 2 and
                    // -2.7 becomes -2; the same holds for every effectValue cast below.
                    buff.strength = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.INC_CRITICAL:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.critical = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.INC_DODGE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.dodge = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);;
                }
                break;

                case ItemLibrary.ITEM_EFFECT.INC_ACCURACY:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.accuracy = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.INC_MOVE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.rangeMove = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.REGEN_ARMOR:
                {
                    // A dedicated buff subtype does the work here; no effect value is copied into
                    // it.
                    buff = BuffRegenArmor.create(character);
                    buff.duration = -1;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.KNOCKBACK:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Knockback is a plain flag, so the effect's value is ignored.
                    buff.knockbackAttack = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.AUTO_DEFENSE_MOD:
                    // The buff type depends on the attack: a ranged skillAttack gets automatic
                    // vigilance, and any other gets automatic guard. This needs
                    // character.skillAttack to be set before initSkill.
                    if (character.skillAttack.isRange())
                    {
                        buff = BuffVigilanceAuto.create(character);
                        buff.duration = -1;
                        (buff as BuffVigilanceAuto).vigilanceAuto = true;
                        BuffManager.Instance.addBuff(character, buff);
                    }
                    else
                    {
                        buff = BuffGuardAuto.create(character);
                        buff.duration = -1;
                        (buff as BuffGuardAuto).guardAuto = true;
                        BuffManager.Instance.addBuff(character, buff);
                    }
                break;

                case ItemLibrary.ITEM_EFFECT.INC_DMG_CRITICAL:{
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // A percentage bonus to critical damage, separate from the flat
                    // nbDamageCritical set by INC_POWER_CRITICAL.
                    buff.percentDamageCritical = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.BLEEDING:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentBleeding = (int)effect.effectValue;
                    // Plain bleeding gets an effect duration of -1, while BLEEDING_BEAR takes its
                    // duration from effectValue2.
                    buff.effectDurationBleeding = -1;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.BLEEDING_BEAR:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;;
                    buff.percentBleedingBear = (int)effect.effectValue;
                    // Here the second value of the effect sets how long the bleeding lasts; the
                    // first sets the chance.
                    buff.effectDurationBleeding = (int)effect.effectValue2;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.STUN:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentStun = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.POISON:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentPoison = (int)effect.effectValue;
                    // Poison also takes its chance from effectValue and its duration from
                    // effectValue2.
                    buff.effectDurationPoison = (int)effect.effectValue2;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.CONFUSE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentConfuse = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.BLIND:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentBlind = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.CRIPPLE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentCripple = (int)effect.effectValue;
                    // Cripple follows the same pattern: chance from effectValue, duration from
                    // effectValue2.
                    buff.effectDurationCripple = (int)effect.effectValue2;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.IGNORE_ARMOR:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Always 100, whatever the item's effectValue holds.
                    buff.percentIgnoreArmor = 100;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.COOLDOWN:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Always a reduction of 1; effectValue is not read.
                    buff.reduiceCooldown = 1;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.LIFE_STEAL:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Regular life steal; CRITICAL_LIFE_STEAL fills the separate lifeStealCritical
                    // field.
                    buff.lifeSteal = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.MAX_DAMAGE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // MAX_DAMAGE, NO_MISS, IMMUNE_CRITICAL and IMMUNE_STUN each set a flag only
                    // and ignore effectValue.
                    buff.dealMaxDamage = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.NO_MISS:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.attackNoMiss = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.MIDDLE_LIFE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.percentMiddleLife = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;

                case ItemLibrary.ITEM_EFFECT.BREAK_ARMOR:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Stored one below the item value: an effectValue of 3 gives breakArmor 2, and
                    // 1 gives 0.
                    buff.breakArmor = (int)effect.effectValue-1;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                    
                case ItemLibrary.ITEM_EFFECT.REDUICE_DAMAGE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.reduiceDamage = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.IMMUNE_CRITICAL:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.immuneCritical = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.IMMUNE_STUN:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.immuneStun = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.MAX_DAMAGE_IF_NOT_BACKSTAB:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // A flag switches the behaviour on, and the amount comes from effectValue.
                    buff.hasNbDamageIfNotBackStab = true;
                    buff.nbDamageIfNotBackStab = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.DAMAGE_BY_RANGE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Same pattern: a flag plus the amount taken from effectValue.
                    buff.hasNbDamageByRange = true;
                    buff.nbDamageByRange = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.IMMUNE_AGGRO_OPPORTUNITY:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // One effect grants three immunities at once on a single buff.
                    buff.immuneMoveMeleePenality = true;
                    buff.immuneOpportunity = true;
                    buff.immuneOpportunityMove = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.CRITICAL_STUN:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Writes the same percentStun field as STUN, fixed at 100 instead of taken
                    // from the item.
                    buff.percentStun = 100;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.CRITICAL_LIFE_STEAL:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.lifeStealCritical = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.PERCENT_XP:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // XP percentage taken straight from effectValue.
                    buff.percentXP = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.TELEPORT:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Teleport also grants the two movement immunities that
                    // IMMUNE_AGGRO_OPPORTUNITY gives, but not immuneOpportunity.
                    buff.teleport = true;
                    buff.immuneOpportunityMove = true;
                    buff.immuneMoveMeleePenality = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.INC_POWER_CRITICAL:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // A flat critical damage amount, separate from percentDamageCritical.
                    buff.nbDamageCritical = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.INC_RANGE:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Adds to attack range; INC_MOVE adds to movement range instead.
                    buff.rangeAttack = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.INC_INCOMING_DMG:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    // Raises the damage the wearer takes, by effectValue.
                    buff.increaseDamageTaken = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.SKILL_NO_PA:
                {
                    buff = Buff.create(character);
                    buff.duration = -1;
                    buff.skillNoPA = true;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                    
                case ItemLibrary.ITEM_EFFECT.DEAL_DMG_AREA_ENDTURN:
                {
                    // The last three cases build buff subtypes and set their amount through a
                    // cast, since the field is not on Buff.
                    buff = BuffShockwave.create(character);
                    buff.duration = -1;
                    (buff as BuffShockwave).dmgShockwave = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.HEAL_ENDTURN:
                {
                    buff = BuffHealEndTurn.create(character);
                    buff.duration = -1;
                    (buff as BuffHealEndTurn).healEndTurn = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
                
                case ItemLibrary.ITEM_EFFECT.DEAL_DMG_ENDTURN:
                {
                    buff = BuffDamageEndTurn.create(character);
                    buff.duration = -1;
                    (buff as BuffDamageEndTurn).damageEndTurn = (int)effect.effectValue;
                    BuffManager.Instance.addBuff(character, buff);
                }
                break;
            }
        }

        #endregion

    }

    #endregion
}
