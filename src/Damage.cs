/*
 * Holds one hit's outcome and turns it into a StringDamage for display. StringDamage.life derives
 * a default range: with life 20 and percentMinDamage 60, minDamage is 12 and maxDamage is 20, with
 * minDamage floored at 1.
 */
using UnityEngine;

public class StringDamage{
    public int armor;
	int life_;
    public int life {
	    get{
		    return life_;
	    }
	    set{
		    life_= value;
			minDamage = Mathf.RoundToInt(life_*BattleConfig.percentMinDamage/100f);
			if (minDamage<1) {
				minDamage = 1;
			}
		    maxDamage = life_;
	    }
	}
    public int minDamage;
    public int maxDamage;
}

public class Damage
{
	public BattleConfig.DamageType type;
	public int nb;
	public int minDamage;
	public int maxDamage;
	public BattleConfig.DamageTarget target = BattleConfig.DamageTarget.Life;
	public string labelDamage = string.Empty;
	
	public bool isMiss() {
		// A dodge counts as a miss too, so isMiss is true for both types.
		if (type == BattleConfig.DamageType.Dodge||type == BattleConfig.DamageType.Miss) return true;
		return false;
	}
	public bool isDodge() {
		if (type == BattleConfig.DamageType.Dodge) return true;
		return false;
	}
	public StringDamage getStringDamage() {
        StringDamage stringDamage =new StringDamage();
		// Armor hits fill only armor. Life hits set life and then overwrite the range that the
		// life setter derived with the Damage's own minDamage and maxDamage.
		if(target==BattleConfig.DamageTarget.Armor){
			stringDamage.armor =nb;
		}else{
			stringDamage.life =nb;
			stringDamage.minDamage =minDamage;
			stringDamage.maxDamage =maxDamage;
		}
		return stringDamage;
	}
}
