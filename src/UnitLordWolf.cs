/*
 * Configures a boss enemy with nbXPGive 100, front-adjacent aggro, move range 4 and 15 life, whose
 * dodge, critical and accuracy scale with the current floor. It equips a stun-immune armor before
 * base.setup and defines no skill overrides.
 */
using System;

[System.Serializable]
public class UnitLordWolf : UnitSetup
{
	public UnitLordWolf()
	{
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 100;
		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;
		moveRange = 4;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;
		life = 15;
		strength = 2;
		
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard)
		{
			life = 15;
			strength = 2;
		}
		
		dodge = 5;
		critical = 10;
		accuracy = 95;
		
		dodge += UnityEngine.Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += UnityEngine.Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += UnityEngine.Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);
		
		// The rune armor's own effects are cleared, so IMMUNE_STUN at 1.0 is the only effect added
		// here, and the armor is equipped at level 1.
		Item armor = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		armor.clearEffects();
		armor.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1.0f);
		unit.itemArmor.equip(unit, armor, 1);
		unit.itemArmor.level = 1;
		
		unit = base.setup(unit, level, idType);

		return unit;
	}
}
