/*
 * Configures a boss enemy with nbXPGive 200 and 30 life that equips a stun-immune armor and a
 * life-steal weapon before base.setup. idType -2 gives a weaker form with 70 XP, 12 life and
 * strength 1.
 */
using System;

[System.Serializable]
public class UnitVampire : UnitSetup
{
	public UnitVampire()
	{
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 200;
		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;
		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;
		dodge = 5;
		critical = 5;
		accuracy = 95;
		life = 30;
		strength = 2;
		
		if (idType == -2)
		{
			nbXPGive = 70;
			life = 12;
			strength = 1;
		}
		
		Item armor = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		armor.clearEffects();
		armor.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1.0f);
		unit.itemArmor.equip(unit, armor, 1);
		unit.itemArmor.level = 1;
		
		// Add effect life steal
		Item weapon = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
		// As with the armor, effects are cleared, so LIFE_STEAL at 2.0 is the only effect this
		// code puts on the level-1 weapon.
		weapon.clearEffects();
		weapon.addEffect(ItemLibrary.ITEM_EFFECT.LIFE_STEAL, 2.0f);
		unit.itemWeapon.equip(unit, weapon, 1);
		unit.itemWeapon.level = 1;
		
		unit = base.setup(unit, level, idType);

		return unit;
	}
}
