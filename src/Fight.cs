/*
 * Computes the result of one attack from character on target and stores it in damage;
 * FightManager.fight then applies it. calculDamages runs a fixed sequence of steps: immunity, flat
 * miss, accuracy, dodge, the armor-or-life choice, the base roll, buff overrides, drains,
 * critical, reductions and the ally clamp. Each miss or dodge exit returns 0 with damage typed
 * accordingly. The option fields (percentDamage, overrideDamage, percentCritical and the rest)
 * must be set before calculDamages is called. With a null target, every target-dependent step is
 * skipped, and the damage comes from strength on the life target or on overrideTarget.
 */
using UnityEngine;

public class Fight{
	public HexaBattleUnit character;
	public HexaBattleUnit target;
	public BattleConfig.DamageTarget overrideTarget;
	public Damage damage;
	public int percentDamage=100;
	public int nbDamageBrut;
	public int nbDamageReduice;
	public bool overrideDamage;
	public bool isDodgeable=true;
	public bool isMissable=true;
	public bool canCritical=true;
	public int nbDamageFlat;
	public int percentMiss;
	public int percentCritical;
	public string labelDamage = string.Empty;
	public BattleConfig.AttackType attackType;
	public bool didDamage;
	public bool backStab;
	public Fight(HexaBattleUnit unitCharacter, HexaBattleUnit unitTarget){
		character = unitCharacter;
		target = unitTarget;
		// attackType is filled only when there is a target; otherwise it keeps its default value.
		if (target != null) {
			attackType = character.skillAttack.getAttackType(target);
		}
	}

	public int calculDamages(){
		damage = new Damage();

		backStab = false;
		if (target != null) {
			// A backstab needs a melee skill and an attacker standing on one of the target's
			// backstab tiles. It sets accuracy to 100, skips the dodge roll, forces maximum damage
			// and lowers the critical roll.
			if (target.backStabTiles().Contains(character.tileCoord) && character.skillAttack.isMelee()) {
				backStab = true;
			}
			// && binds tighter than ||, so this reads as (Vigilance and immune) or (Guard and
			// immune).
			if (attackType == BattleConfig.AttackType.Vigilance && 
				BuffManager.Instance.immuneVigilanceAtk(target) || 
				attackType == BattleConfig.AttackType.Guard && 
				BuffManager.Instance.immuneGuardAtk(target)) {
				damage.target = BattleConfig.DamageTarget.Life;
				damage.type = BattleConfig.DamageType.Dodge;
				damage.nb = 0;
				if (attackType == BattleConfig.AttackType.Range) {
					damage.type = BattleConfig.DamageType.Miss;
				}
				return 0;
			}
			// The flat miss chance is rolled before the stun and no-miss checks, so those cannot
			// cancel it. With percentMiss 10 and a roll of 7, the attack misses.
			if (percentMiss!=0) {
				int rngMiss = character.rngMiss.Next();
				if (rngMiss <= percentMiss) {
					damage.target = BattleConfig.DamageTarget.Life;
					damage.type = BattleConfig.DamageType.Miss;
					damage.nb = 0;
					return 0;
				}
			}
			// A stunned target, or an attacker with no-miss, disables both the miss and the dodge
			// rolls. Dazzle, checked next, still forces a miss.
			if (BuffManager.Instance.isStun(target)) {
				isMissable = false;
				isDodgeable = false;
			}
			if (BuffManager.Instance.hasAttackNoMiss(character)) {
				isMissable = false;
				isDodgeable = false;
			}
			if (BuffManager.Instance.isDazzle(character)) {
				damage.target = BattleConfig.DamageTarget.Life;
				damage.type = BattleConfig.DamageType.Miss;
				damage.nb = 0;
				return 0;
			}
			if (isMissable) {
				int rngMiss = character.rngMiss.Next();
				int accuracy = (int)character.getAccuracy(target);
				if (backStab) {
					accuracy = 100;
				}
				// The attack misses when the roll exceeds accuracy; with accuracy 80, a roll of 85
				// misses.
				if (rngMiss > accuracy) {
					damage.target = BattleConfig.DamageTarget.Life;
					damage.type = BattleConfig.DamageType.Miss;
					damage.nb = 0;
					return 0;
				}
			}
			if (isDodgeable) {
				int rngDodge = target.rngDodge.Next();
				if (!backStab && rngDodge <= (int)target.getDodge()) {
					damage.target = BattleConfig.DamageTarget.Life;
					damage.type = BattleConfig.DamageType.Dodge;
					damage.nb = 0;
					return 0;
				}
			}
			damage.target = BattleConfig.DamageTarget.Life;
			// Buff armor counts toward armor. Any positive total sends the hit to armor, unless
			// the attacker's ignore-armor percentage roll succeeds.
			int armorVirtual = target.armorCurrent + BuffManager.Instance.getBuffArmorVirtual(target);
			if (armorVirtual > 0) {
				damage.target = BattleConfig.DamageTarget.Armor;
				int rng = RandomConfig.Range(0, 100);
				if (rng < BuffManager.Instance.getBuffPercentIgnoreArmor(character)) {
					damage.target = BattleConfig.DamageTarget.Life;
				}
			}
				
		}
		// A non-Normal overrideTarget replaces the choice made above, even when there is no
		// target.
		if (overrideTarget != BattleConfig.DamageTarget.Normal) {
			damage.target = overrideTarget;
		}
		// While buffConsume stays true, a life hit is later floored at 1. Drain, fixed-damage and
		// bearer-block buffs clear it, so the hit can end at 0.
		bool buffConsume = true;
		if (damage.target == BattleConfig.DamageTarget.Life) {
			// Example: strength 10, percentDamage 150 and nbDamageBrut 2 give nb 17. With
			// percentMinDamage 60, minDamage is 10 and maxDamage is 17; the roll is then taken
			// with 18 as its upper bound.
			damage.nb = Mathf.RoundToInt((float)character.getStrength()*((float)percentDamage/100f));
			damage.nb = damage.nb+nbDamageBrut;
			damage.minDamage = Mathf.RoundToInt((float)damage.nb*BattleConfig.percentMinDamage/100);
			// Teams without control have minDamage equal to nb, so they always roll the top value.
			if (!character.team.hasControl){
				damage.minDamage = damage.nb;
			}
			damage.maxDamage =(int)damage.nb;
			if (damage.minDamage<1) {
				damage.minDamage = 1;
			}
			if (damage.maxDamage<1) {
				damage.maxDamage = 1;
			}
			damage.nb = RandomConfig.Range(damage.minDamage,damage.maxDamage + 1);
			if (BuffManager.Instance.hasDealMaxDamage(character)||backStab) {
				damage.minDamage = damage.maxDamage;
				damage.nb = damage.maxDamage;
			}
			// overrideDamage replaces the roll with nbDamageFlat but leaves minDamage and
			// maxDamage as they were.
			if (overrideDamage){
				damage.nb = nbDamageFlat;
			}
			// This target buff fixes every non-backstab hit to a set value, unless the attacker
			// has BuffPotionAgility.
			if (target != null&&!backStab&&
				BuffManager.Instance.hasNbDamageIfNotBackStab(target)&&
				BuffManager.Instance.getBuff(character,typeof(BuffPotionAgility))==null	) {
				damage.minDamage = damage.maxDamage = BuffManager.Instance.nbDamageIfNotBackStab(target);
				damage.nb = damage.maxDamage;
				buffConsume = false;
			}
			// For an uncontrolled backstab, the rolled value plus 1 becomes nb, minDamage and
			// maxDamage.
			if (!character.team.hasControl&&backStab) {
				int diff=1;
				if (diff<=0) {
					diff = 1;
				}
				damage.nb = damage.minDamage = damage.maxDamage = damage.nb + diff;
			}
		}else if(damage.target == BattleConfig.DamageTarget.Armor){
			// Armor hits remove 1 point plus the attacker's break-armor bonus.
			damage.nb = 1 + BuffManager.Instance.getBuffBreakArmor(character);
		}
		if (target != null) {
			// Each drain buff receives the current amount, and nb is then zeroed.
			foreach (Buff buff in target.buffs) {
				if (buff.drainDamages != 0) {
					buff.drainDamage(damage.nb);
					damage.nb = 0;
					buffConsume = false;
				}
			}
		}
		// The critical roll applies only to life hits with a target. Example: a roll of 30 on a
		// backstab becomes 10; against a chance of 25 it crits, and nb becomes maxDamage + bonus +
		// 1, for instance 17 + 0 + 1 = 18.
		if (target != null && damage.target == BattleConfig.DamageTarget.Life&&canCritical) {
			float rng = character.rngCritical.Next();
			if (backStab) {
				// A backstab lowers the critical roll by 20.
				rng = rng - 20;
			}
			float critical = character.getCritical()+BuffManager.Instance.getBuffGiveCritical(target);
			if (critical > 100) {
				critical = 100;
			}
			// A positive percentCritical replaces the computed chance after the cap of 100.
			if (percentCritical>0) {
				critical = percentCritical;
			}
			if (!BuffManager.Instance.immuneCritical(target)&&rng <= critical ) {
				damage.type = BattleConfig.DamageType.Critical;
				damage.nb = Mathf.CeilToInt((float)damage.maxDamage+BuffManager.Instance.nbDamageCriticalSup(character)+1f);
			}
		}

		if (target != null) {
			if (damage.target == BattleConfig.DamageTarget.Life) {
				damage.nb += BuffManager.Instance.getIncreaseDamageTaken(target);
				float percentReduice = BuffManager.Instance.getBuffReduicePercentDamage(target) / 100f;
				// Example: nb 20 with a 25% reduction becomes 15. Flat reduceDamage buffs then
				// subtract, and the result is clamped at 0.
				damage.nb = Mathf.RoundToInt((float)damage.nb - (percentReduice*(float)damage.nb));
				foreach (Buff buff in target.buffs) {
					if(buff.reduiceDamage!= 0) {
						if (buff.reduiceDamage <= damage.nb) {
							damage.nb -= buff.reduiceDamage;
						} else {
							damage.nb = 0;
						}
					}
					if (buffConsume && damage.nb <= 0) {
						damage.nb = 1;
					}
				}
				// Bearer buffs absorb up to their value, record the blocked amount through
				// blockDamage, and clear buffConsume.
				foreach (Buff buff in target.buffs) {
                    if(buff.reduiceDamageBearer!= 0) {
                        if (buff.reduiceDamageBearer <= damage.nb) {
                            damage.nb -= buff.reduiceDamageBearer;
                            buff.blockDamage(buff.reduiceDamageBearer);
                            buffConsume = false;
                        } else {
                            buff.blockDamage(damage.nb);
                            damage.nb = 0;
                            buffConsume = false;
                        }
                    }
				}
				// nbDamageReduice is subtracted without a clamp. Only the floor below, which
				// applies while buffConsume is true, lifts the result back to 1.
				damage.nb -= nbDamageReduice;
				if (!overrideDamage&&
					BuffManager.Instance.getPercentMiddleLife(character) > RandomConfig.Range(0,100)) {
					// The middle-life buff sets the hit to half the target's current life, rounded
					// down; life 15 gives 7.
					int dmg = (int)Mathf.Floor((float)target.lifeCurrent/2f);
					damage.nb = dmg;
					canCritical = false;
				}
				if (buffConsume && damage.nb <= 0) {
					damage.nb = 1;
				}
			}
			// For ranged attackers against this target buff, nbDamageByRange replaces every
			// earlier result, on either damage target.
			if (character.skillAttack.isRange()&&
				BuffManager.Instance.hasNbDamageIfNotBackStab(target)&&
				BuffManager.Instance.getBuff(character,typeof(BuffPotionAgility))==null	) {
				damage.minDamage = damage.maxDamage = damage.nb = BuffManager.Instance.nbDamageByRange(target);
			}
		}
		// Allied targets always take exactly 1, typed Normal, on life or armor.
		if (target != null && character.team.isAlly(target.team)) {
			if (damage.target == BattleConfig.DamageTarget.Life) {
				damage.type = BattleConfig.DamageType.Normal;
				damage.nb = 1;
			} else {
				damage.type = BattleConfig.DamageType.Normal;
				damage.nb = 1;
			}
			damage.minDamage = damage.maxDamage = damage.nb;
		}
		damage.labelDamage = labelDamage;
		if (damage.nb > 0) {
			didDamage = true;
		}
		return damage.nb;
	}
}
