/*
 * Endless effect that, at the end of the owner's turn, makes the unit fight itself for a fixed
 * amount of rune damage that cannot be dodged, missed or critical.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffDamageEndTurn : Buff {

	/// <summary>
	/// Flat damage dealt each time; assigned by whoever creates the buff.
	/// </summary>
	public int damageEndTurn;
  
    public BuffDamageEndTurn()
    {
	    
    }

    public BuffDamageEndTurn(HexaBattleUnit linkedUnit) : base(linkedUnit)
    {
        // More
        duration = -1;
        buffName = string.Empty;
		isOnce = true;
    }

    public override void triggerEndTurn(Action callback)
    {
        use(callback);
    }

    public override bool use(Action callback)
    {
		if(!base.use(callback))	
		{
			return false;
		}
		
		// Attacker and defender are the same unit. overrideDamage with nbDamageFlat makes the
		// damage exactly damageEndTurn, and the type is changed after calculDamages has run.
		Fight turnFight = new Fight(character, character);
	  	turnFight.isDodgeable = false;
	  	turnFight.isMissable = false;
		turnFight.canCritical = false;
		turnFight.overrideDamage = true;
		turnFight.nbDamageFlat = damageEndTurn;
		turnFight.calculDamages();

		turnFight.damage.type = BattleConfig.DamageType.Rune;

		Singleton<FightManager>.Instance.fight(turnFight, callback);

        return true;
    }

    public static new BuffDamageEndTurn create(HexaBattleUnit character)
    {
		return new BuffDamageEndTurn(character);
    }
}
