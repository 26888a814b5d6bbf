/// <summary>
/// Makes its user take one point of Normal self-damage after an attack that did damage, but only
/// while losePV is set and only during the user's own team turn. The damage goes to armor if
/// current armor plus virtual buff armor is above zero, and to life otherwise. endAttackEffect and
/// afterAttack both pass the base step as the takeDamages callback, so the attack finishes only
/// after the self-damage resolves.
/// </summary>
[System.Serializable]
public class SkillAttackDarkDruid : SkillAttack
{
	#region VARIABLES

	[System.NonSerialized]
	[DoNotSerialize]
	public bool losePV = true;

	#endregion
    	
	#region CONSTRUCTORS

	public SkillAttackDarkDruid()
	{
	}

	public override void initSkill()
	{
		// Reset to true before the base init so the self-damage is active on every fresh setup.
		losePV = true;
		
		base.initSkill();
	}

    public override void endAttackEffect(HexaBattleUnit targetsUnit, Fight fight)
    {
        // Unlike afterAttack, this path checks the given fight's didDamage, and it ends with
        // base.endAttack rather than base.endAttackEffect.
        if (losePV && fight.didDamage && Singleton<TurnManager>.Instance.currentTurn == character.team)
        {
            character.takeDamages(getSelfDamage(), false, base.endAttack);
        }
        else
        {
            base.endAttack();
        }
    }

    public override void afterAttack()
    {
        if (losePV && didDamage && Singleton<TurnManager>.Instance.currentTurn == character.team)
        {
            character.takeDamages(getSelfDamage(), false, base.afterAttack);
        }
        else
        {
            base.afterAttack();
        }
    }

    public Damage getSelfDamage()
    {
        Damage damage = new Damage();

        damage.target = BattleConfig.DamageTarget.Life;
        // Example: armorCurrent 0 with 2 virtual buff armor sums to 2, so the point hits armor; 0
        // and 0 hits life.
        int armor = character.armorCurrent + BuffManager.Instance.getBuffArmorVirtual(character);
        if (armor > 0)
        {
            damage.target = BattleConfig.DamageTarget.Armor;
        }

        damage.type = BattleConfig.DamageType.Normal;
        damage.nb = 1;

        return damage;
    }
    #endregion

	#region DESCRIPTION

	public override string getDescription()
	{
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
    }
    
    #endregion
}
