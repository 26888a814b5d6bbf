/*
 * Reads and changes the buff list that each battle unit carries. Adding and deleting edit
 * character.buffs and then call refreshBuff on the unit. Most other methods fold one buff field
 * over the whole list, either summing numbers (some capped at 100) or returning true if any buff
 * sets a flag. Guard and vigilance attacks record targets on their buffs and delete a buff once
 * its target count reaches its attack limit. endMoveStep forwards a finished move to every buff on
 * every living unit.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffManager : Singleton<BuffManager> 
{
	/// <summary>
	/// Every buff of every living unit is told about the move, not only the buffs of the unit that
	/// moved. A null list from UnitsManager ends the call early.
	/// </summary>
	public void endMoveStep(HexaBattleUnit unit)
	{
		List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead();
		if(characters == null)
			return;
		
		foreach (HexaBattleUnit character in characters)
		{
			foreach(Buff buff in character.buffs)
			{
				buff.endMoveStep(unit);
			}
		}
	}
	
	/// <summary>
	/// A null or dead character gets nothing. Buffs that are not isOnce are always appended, so
	/// duplicates stack. An isOnce buff whose exact type is already present is dropped, unless
	/// replacedIfOnce is set. In that case every buff of that type is removed first and the new one
	/// is then added.
	/// </summary>
	public void addBuff(HexaBattleUnit character, Buff buff)
	{
		if(character == null)
			return;
		if(character.isDead)
			return;
		if(buff.isOnce)
		{
			bool isOnce = true;
			// getBuff matches the exact runtime type, so a buff of a subclass or base class does
			// not count as already present.
			if(Singleton<BuffManager>.Instance.getBuff(character, buff.GetType()) == null)
				isOnce = false;
			
			if(isOnce && buff.replacedIfOnce)
			{
				// The index advances only when nothing was removed, because removing slot i shifts
				// the next buff into it. Removed buffs do not get the delete() call that
				// deleteBuff(Buff) makes.
				for(int i=0; i<character.buffs.Count; )
				{
					if(character.buffs[i].GetType() == buff.GetType())
						character.buffs.Remove(character.buffs[i]);
					else
						i ++;
				}
				isOnce = false;
			}
			
			if(isOnce)
				return;
		}
		// Each change to the list in this class ends with refreshBuff on the unit.
		character.buffs.Add(buff);
		character.refreshBuff();
	}
	
	/// <summary>
	/// Returns the first buff whose runtime type equals the given type exactly. Subclasses do not
	/// match. A null character or no match gives null.
	/// </summary>
	public Buff getBuff(HexaBattleUnit character, System.Type buff)
	{
		if(character == null)
			return null;
		foreach (Buff character_buff in character.buffs)
		{	
			if(character_buff.GetType() == buff)
				return character_buff;
		}
		return null;
	}
	
	/// <summary>
	/// Matches both the exact type and the unit that gave the bonus. When several bonuses of this
	/// type are present, only the one from this bearer is returned.
	/// </summary>
	public BuffStandardBearerBonus getBuffStandardBearerBonus(HexaBattleUnit character, HexaBattleUnit standardBearer)
	{
		if(character == null || standardBearer == null)
			return null;

		foreach (Buff character_buff in character.buffs)
		{	
			if(character_buff.GetType() == typeof(BuffStandardBearerBonus) 
				&& (character_buff as BuffStandardBearerBonus).bufferUnit == standardBearer)
				return character_buff as BuffStandardBearerBonus;
		}
		return null;
	}

	/// <summary>
	/// Same pattern as above, keyed on the eagle object stored in the buff.
	/// </summary>
	public BuffScoutEagle getBuffScoutEagle(HexaBattleUnit character, HexaScoutEagle eagle)
	{
		if(character == null || eagle == null)
			return null;
		
		foreach (Buff character_buff in character.buffs)
		{	
			if(character_buff.GetType() == typeof(BuffScoutEagle) 
				&& (character_buff as BuffScoutEagle).eagle == eagle)
				return character_buff as BuffScoutEagle;
		}
		return null;
	}
	
	/// <summary>
	/// Same pattern, keyed on the unit that gave the protection.
	/// </summary>
	public BuffProtection getBuffProtection(HexaBattleUnit character, HexaBattleUnit buffer)
	{
		if(character == null || buffer == null)
			return null;

		foreach (Buff character_buff in character.buffs)
		{	
			if(character_buff.GetType() == typeof(BuffProtection) 
				&& (character_buff as BuffProtection).bufferUnit == buffer)
				return character_buff as BuffProtection;
		}
		return null;
	}

	/// <summary>
	/// Removes only the first buff of that exact type, without calling delete on it. refreshBuff
	/// still runs when nothing matched.
	/// </summary>
	public void deleteBuff(HexaBattleUnit character, System.Type buff)
	{
		if(character == null)
			return;
		for(int i=0; i<character.buffs.Count; i++)
		{
			if(character.buffs[i].GetType() == buff)
			{
				character.buffs.RemoveAt(i);
				break;
			}
		}
		character.refreshBuff();
	}
	
	/// <summary>
	/// Finds the buff by reference and removes its first occurrence. buff.delete() runs whether or
	/// not the buff was found in the list.
	/// </summary>
	public void deleteBuff(HexaBattleUnit character, Buff buff)
	{
		if(character == null)
			return;
		for(int i=0; i<character.buffs.Count; i++)
		{	
			if(character.buffs[i] == buff)
			{
				character.buffs.RemoveAt(i);
				break;
			}
		}
		buff.delete();
		character.refreshBuff();
	}
	
	/// <summary>
	/// Uses is rather than an exact type check, so subclasses of BuffBanner also match.
	/// </summary>
	public BuffBanner getBuffBanner(HexaBattleUnit character, HexaBanner banner)
	{
		if(character == null || banner == null)
			return null;
		foreach (Buff buff in character.buffs)
		{	
			if(buff is BuffBanner && (buff as BuffBanner).banner == banner)
				return buff as BuffBanner;
		}
		return null;
	}
	
	/// <summary>
	/// Removes only the first BuffBanner tied to this banner and does not call delete on it.
	/// refreshBuff runs in any case.
	/// </summary>
	public void deleteBuffBanner(HexaBattleUnit character, HexaBanner banner)
	{
		if(character == null)
			return;
		for(int i=0; i<character.buffs.Count; i++)
		{
			Buff b = character.buffs[i];
			if(b is BuffBanner && (b as BuffBanner).banner == banner)
			{
				character.buffs.RemoveAt(i);
				break;
			}
		}
		character.refreshBuff();
	}
	
	/// <summary>
	/// Like the other sum getters below, this adds one field over all buffs. An empty list gives 0,
	/// a negative value lowers the total, and character is not checked for null.
	/// </summary>
	public int getBuffStrength(HexaBattleUnit character)
	{
		int strength = 0;
		foreach (Buff charater_buff in character.buffs)
		{
			strength += charater_buff.strength;
		}
		return strength;
	}
	
	public int getBuffArmorVirtual(HexaBattleUnit character)
	{
		int armorVirtual = 0;
		foreach (Buff charater_buff in character.buffs)
		{
			armorVirtual += charater_buff.armorVirtual;
		}
		return armorVirtual;
	}

	/// <summary>
	/// Builds a new list holding only buffs with a positive armorVirtual, in list order. Zero or
	/// negative values are left out here, though getBuffArmorVirtual still adds them.
	/// </summary>
	public List<Buff> getBuffsArmorVirtual(HexaBattleUnit character)
	{
		List<Buff> charater_buffs = new List<Buff> ();
		foreach (Buff charater_buff in character.buffs)
		{
			if(charater_buff.armorVirtual > 0)
				charater_buffs.Add(charater_buff);
		}
		return charater_buffs;
	}
	
	/// <summary>
	/// Not capped, unlike the dodge, critical and accuracy totals.
	/// </summary>
	public int getBuffPercentDamagesSup(HexaBattleUnit character)
	{
		int percentDamagesSup = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentDamagesSup += character_buff.percentDamagesSup;
		}
		return percentDamagesSup;
	}
	
	public int getIncreaseDamageTaken(HexaBattleUnit character)
	{
		int increaseDamageTaken = 0;
		foreach (Buff character_buff in character.buffs)
		{
			increaseDamageTaken += character_buff.increaseDamageTaken;
		}
		return increaseDamageTaken;
	}
	
	public int getBuffBreakArmor(HexaBattleUnit character)
	{
		int breakArmor = 0;
		foreach (Buff character_buff in character.buffs)
		{
			breakArmor += character_buff.breakArmor;
		}
		return breakArmor;
	}
	
	/// <summary>
	/// Capped from above only. Buffs of 60 and 70 sum to 130, which is returned as 100. A negative
	/// sum is returned unchanged.
	/// </summary>
	public int getBuffDodge(HexaBattleUnit character)
	{
		int dodge = 0;
		foreach (Buff character_buff in character.buffs)
		{
			dodge += character_buff.dodge;
		}
		
		if(dodge > 100)
			dodge = 100;
		
		return dodge;
	}
	
	/// <summary>
	/// Capped at 100 in the same way as dodge.
	/// </summary>
	public int getBuffCritical(HexaBattleUnit character)
	{
		int critical = 0;
		foreach (Buff character_buff in character.buffs)
		{
			critical += character_buff.critical;
		}
		
		if(critical > 100)
			critical = 100;
		
		return critical;
	}
	
	/// <summary>
	/// Summed as float. Neither this nor the start-distance total is capped.
	/// </summary>
	public float getBuffAccuracyPenaltyDistance(HexaBattleUnit character)
	{
		float distance = 0;
		foreach (Buff character_buff in character.buffs)
		{
			distance += character_buff.accuracyPenaltyDistance;
		}
		return distance;
	}
	
	public float getBuffAccuracyPenaltyStartDistance(HexaBattleUnit character)
	{
		float distance = 0;
		foreach (Buff character_buff in character.buffs)
		{
			distance += character_buff.accuracyPenaltyStartDistance;
		}
		return distance;
	}
	
	/// <summary>
	/// Capped at 100.
	/// </summary>
	public int getBuffGiveCritical(HexaBattleUnit character)
	{
		int giveCritical = 0;
		foreach (Buff character_buff in character.buffs)
		{
			giveCritical += character_buff.giveCritical;
		}
		if(giveCritical > 100)
			giveCritical = 100;
		return giveCritical;
	}
	
	/// <summary>
	/// The flat accuracy sum is capped at 100, while the percent bonus below is not.
	/// </summary>
	public int getBuffAccuracy(HexaBattleUnit character)
	{
		int accuracy = 0;
		foreach (Buff character_buff in character.buffs)
		{
			accuracy += character_buff.accuracy;
		}
		
		if(accuracy > 100)
			accuracy = 100;
		
		return accuracy;
	}
	
	public int getBuffPercentAccuracySup(HexaBattleUnit character)
	{
		int percentAccuracy = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentAccuracy += character_buff.percentAccuracySup;
		}
		return percentAccuracy;
	}
	
	public int getBuffGainXP(HexaBattleUnit character)
	{
		int xp = 0;
		foreach (Buff character_buff in character.buffs)
		{
			xp += character_buff.gainXP;
		}
		return xp;
	}
	
	public int getBuffGainPA(HexaBattleUnit character)
	{
		int gainPA = 0;
		foreach (Buff character_buff in character.buffs)
		{
			gainPA += character_buff.gainPA;
		}
		return gainPA;
	}
	
	public int getBuffReduiceDamage(HexaBattleUnit character)
	{
		int reduiceDamage = 0;
		foreach (Buff character_buff in character.buffs)
		{
			reduiceDamage += character_buff.reduiceDamage;
		}
		return reduiceDamage;
	}
	
	/// <summary>
	/// Capped at 100, while the flat reduction above is not.
	/// </summary>
	public int getBuffReduicePercentDamage(HexaBattleUnit character)
	{
		int reduiceDamage = 0;
		foreach (Buff character_buff in character.buffs)
		{
			reduiceDamage += character_buff.reduicePercentDamage;
		}
		
		if(reduiceDamage > 100)
			reduiceDamage = 100;
		
		return reduiceDamage;
	}
	
	public int getBuffRangeBearer(HexaBattleUnit character)
	{
		int rangeBearer = 0;
		foreach (Buff character_buff in character.buffs)
		{
			rangeBearer += character_buff.rangeBearer;
		}
		return rangeBearer;
	}
	
	/// <summary>
	/// The two bearer percentages here and below are capped at 100. The bearer range and damage
	/// sums are not.
	/// </summary>
	public int getBuffCriticalPercentBearer(HexaBattleUnit character)
	{
		int criticalBearer = 0;
		foreach (Buff character_buff in character.buffs)
		{
			criticalBearer += character_buff.criticalPercentBearer;
		}
		
		if(criticalBearer > 100)
			criticalBearer = 100;
		
		return criticalBearer;
	}
	
	public int getBuffDodgePercentBearer(HexaBattleUnit character)
	{
		int dodgeBearer = 0;
		foreach (Buff character_buff in character.buffs)
		{
			dodgeBearer += character_buff.dodgePercentBearer;
		}
		if(dodgeBearer > 100)
			dodgeBearer = 100;
		return dodgeBearer;
	}
	
	public int getBuffReduiceDamageBearer(HexaBattleUnit character)
	{
		int reduiceDamageBearer = 0;
		foreach (Buff character_buff in character.buffs)
		{
			reduiceDamageBearer += character_buff.reduiceDamageBearer;
		}
		return reduiceDamageBearer;
	}
	
	/// <summary>
	/// Capped at 100.
	/// </summary>
	public int getBuffPercentIgnoreArmor(HexaBattleUnit character)
	{
		int percentIgnoreArmor = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentIgnoreArmor += character_buff.percentIgnoreArmor;
		}
		
		if(percentIgnoreArmor > 100)
			percentIgnoreArmor = 100;
		
		return percentIgnoreArmor;
	}
	
	/// <summary>
	/// Not capped.
	/// </summary>
	public int getPercentXP(HexaBattleUnit character)
	{
		int percentXP = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentXP += character_buff.percentXP;
		}
		return percentXP;
	}

	public int getBuffRangeMove(HexaBattleUnit character)
	{
		int rangeMove = 0;
		foreach (Buff character_buff in character.buffs)
		{
			rangeMove += character_buff.rangeMove;
		}
		return rangeMove;
	}
	
	public int getBuffRangePercentMove(HexaBattleUnit character)
	{
		int rangePercentMove = 0;
		foreach (Buff character_buff in character.buffs)
		{
			rangePercentMove += character_buff.rangePercentMove;
		}
		return rangePercentMove;
	}
	
	public int getBuffNbAttack(HexaBattleUnit character)
	{
		int nbAttack = 0;
		foreach (Buff character_buff in character.buffs)
		{
			nbAttack += character_buff.nbAttack;
		}
		return nbAttack;
	}
	
	public int getBuffRangeAttack(HexaBattleUnit character)
	{
		int rangeAttack = 0;
		foreach (Buff character_buff in character.buffs)
		{
			rangeAttack += character_buff.rangeAttack;
		}
		return rangeAttack;
	}
	
	/// <summary>
	/// True as soon as any buff sets the flag, and false on an empty list. The boolean checks below
	/// follow the same pattern.
	/// </summary>
	public bool getBuffAttackKnockBack(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.knockbackAttack)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// None of the effect chances (bleeding, stun, poison, confuse, blind, cripple) is capped.
	/// Buffs of 70 and 50 give 120.
	/// </summary>
	public int getPercentBleeding(HexaBattleUnit character)
	{
		int percentBleeding = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentBleeding += character_buff.percentBleeding;
		}
		return percentBleeding;
	}
	
	public int getPercentBleedingBear(HexaBattleUnit character)
	{
		int percentBleeding = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentBleeding += character_buff.percentBleedingBear;
		}
		return percentBleeding;
	}
	
	/// <summary>
	/// Durations add up across buffs: buffs of 2 and 3 give 5.
	/// </summary>
	public int getDurationBleeding(HexaBattleUnit character)
	{
		int durationBleeding = 0;
		foreach (Buff character_buff in character.buffs)
		{
			durationBleeding += character_buff.effectDurationBleeding;
		}
		return durationBleeding;
	}
	
	public int getPercentStun(HexaBattleUnit character)
	{
		int percentStun = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentStun += character_buff.percentStun;
		}
		return percentStun;
	}
	
	public int getPercentPoison(HexaBattleUnit character)
	{
		int percentPoison = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentPoison += character_buff.percentPoison;
		}
		return percentPoison;
	}
	
	public int getDurationPoison(HexaBattleUnit character)
	{
		int durationPoison = 0;
		foreach (Buff character_buff in character.buffs)
		{
			durationPoison += character_buff.effectDurationPoison;
		}
		return durationPoison;
	}
	
	public int getPercentConfuse(HexaBattleUnit character)
	{
		int percentConfuse = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentConfuse += character_buff.percentConfuse;
		}
		return percentConfuse;
	}

	public int getPercentBlind(HexaBattleUnit character)
	{
		int percentBlind = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentBlind += character_buff.percentBlind;
		}
		return percentBlind;
	}
	
	public int getPercentCripple(HexaBattleUnit character)
	{
		int percentCripple = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentCripple += character_buff.percentCripple;
		}
		return percentCripple;
	}
	
	public int getDurationCripple(HexaBattleUnit character)
	{
		int durationCripple = 0;
		foreach (Buff character_buff in character.buffs)
		{
			durationCripple += character_buff.effectDurationCripple;
		}
		return durationCripple;
	}

	public int nbDamageCriticalSup(HexaBattleUnit character)
	{
		int nbDamageCritical = 0;
		foreach (Buff character_buff in character.buffs)
		{
			nbDamageCritical += character_buff.nbDamageCritical;
		}
		return nbDamageCritical;
	}
	
	/// <summary>
	/// True if any one buff puts the unit to sleep.
	/// </summary>
	public bool isSleeping(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.sleep)
				return true;
		}
		return false;
	}
	
	public bool isStun(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.stun)
				return true;
		}
		return false;
	}
	
	public bool hasFreeMove(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.hasFreeMove)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Clears the flag on every buff that has it, so one use consumes all the free moves the unit
	/// holds.
	/// </summary>
	public void useFreeMove(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.hasFreeMove)
				character_buff.hasFreeMove = false;
		}
	}
	
	public bool hasFreeAtk(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.hasFreeAtk )
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// As with free moves, one use clears the flag on every buff.
	/// </summary>
	public void useFreeAtk(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.hasFreeAtk)
				character_buff.hasFreeAtk = false;
		}
	}
	
	/// <summary>
	/// Returns the first nonzero value in list order rather than a sum. Buffs holding 0, 50 and 30
	/// give 50, and later buffs are ignored.
	/// </summary>
	public int hasPercentDamageCritical(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.percentDamageCritical != 0)
				return character_buff.percentDamageCritical;
		}
		return 0;
	}

	public bool hasGuardAuto(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.guardAuto)
				return true;
		}
		return false;
	}

	public bool hasVigilanceAuto(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.vigilanceAuto)
				return true;
		}
		return false;
	}
	
	public bool isGuard(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.guardMod)
				return true;
		}
		return false;
	}
	
	public bool isVigilance(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.vigilanceMod)
				return true;
		}
		return false;
	}
	
	public bool isOpportunity(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.opportunityMod)
				return true;
		}
		return false;
	}
	
	public bool isBleeding(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.bleeding) 
				return true;
		}
		return false;
	}

	public bool isDazzle(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.dazzle) 
				return true;
		}
		return false;
	}

	public bool isConfuse(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.confuse) 
				return true;
		}
		return false;
	}
	
	public bool isImmobile(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immobile) 
				return true;
		}
		return false;
	}

	public bool ignoreObstacle(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.ignoreObstacle) 
				return true;
		}
		return false;
	}

	public bool isInvisible(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.invisible) 
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Inverted rule: one buff with isTargetable false makes the unit untargetable. An empty list
	/// gives true.
	/// </summary>
	public bool isTargetable(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(!character_buff.isTargetable) 
				return false;
		}
		return true;
	}
	
	public int getReducCooldown(HexaBattleUnit character)
	{
		int reducCooldown = 0;
		foreach (Buff character_buff in character.buffs)
		{
			reducCooldown += character_buff.reduiceCooldown;
		}
		return reducCooldown;
	}
	
	public int getLifeSteal(HexaBattleUnit character)
	{
		int lifeSteal = 0;
		foreach (Buff character_buff in character.buffs)
		{
			lifeSteal += character_buff.lifeSteal;
		}
		return lifeSteal;
	}

	public int getLifeStealCritical(HexaBattleUnit character)
	{
		int lifeStealC = 0;
		foreach (Buff character_buff in character.buffs)
		{
			lifeStealC += character_buff.lifeStealCritical;
		}
		return lifeStealC;
	}
	
	public bool hasDealMaxDamage(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.dealMaxDamage) 
				return true;
		}
		return false;
	}
	
	public bool hasNbDamageIfNotBackStab(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.hasNbDamageIfNotBackStab) 
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Sums the value over all buffs, whether or not the buff sets the matching has flag.
	/// </summary>
	public int nbDamageIfNotBackStab(HexaBattleUnit character)
	{
		int nbDamageIfNotBackStab = 0;
		foreach (Buff character_buff in character.buffs)
		{
			nbDamageIfNotBackStab += character_buff.nbDamageIfNotBackStab;
		}
		return nbDamageIfNotBackStab;
	}
	
	public bool hasNbDamageByRange(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.hasNbDamageByRange) 
				return true;
		}
		return false;
	}
	
	public int nbDamageByRange(HexaBattleUnit character)
	{
		int nbDamageByRange = 0;
		foreach (Buff character_buff in character.buffs)
		{
			nbDamageByRange += character_buff.nbDamageByRange;
		}
		return nbDamageByRange;
	}
	
	public bool hasAttackNoMiss(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.attackNoMiss) 
				return true;
		}
		return false;
	}

	public int getPercentMiddleLife(HexaBattleUnit character)
	{
		int percentMiddleLife = 0;
		foreach (Buff character_buff in character.buffs)
		{
			percentMiddleLife += character_buff.percentMiddleLife;
		}
		return percentMiddleLife;
	}

	public bool criticalStun(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.criticalStun) 
				return true;
		}
		return false;
	}

	public bool hasTeleport(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.teleport) 
				return true;
		}
		return false;
	}

	public bool skillNoPa(HexaBattleUnit character)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.skillNoPA) 
				return true;
		}
		return false;
	}

	/// <summary>
	/// Gathers the targets from every vigilance buff. The result is false if any of them has
	/// already hit this target.
	/// </summary>
	public bool vigilanceCanAttack(HexaBattleUnit character, HexaBattleUnit target)
	{
		
		List<HexaBattleUnit> vigilanceTargets = new List<HexaBattleUnit>();
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.vigilanceMod) 
				vigilanceTargets.AddRange(character_buff.vigilanceTargets);
		}
		if(vigilanceTargets.Contains(target))
			return false;
		return true;
	}
	
	/// <summary>
	/// Adds the target to every vigilance buff. A buff is deleted when its target count equals
	/// vigilanceNbAttack: with a limit of 2, the first attack keeps it and the second removes it.
	/// </summary>
	public void vigilanceAttack(HexaBattleUnit character, HexaBattleUnit target)
	{
		List<Buff> deletedBuff = new List<Buff>();
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.vigilanceMod) 
			{
				character_buff.vigilanceTargets.Add(target);
				if(character_buff.vigilanceTargets.Count == character_buff.vigilanceNbAttack)
					deletedBuff.Add(character_buff);
			}
		}
		// Deletion waits until after the loop because removing from character.buffs during the
		// foreach would change the list being enumerated. deleteBuff also calls delete and
		// refreshBuff.
		foreach(Buff buff in deletedBuff)
		{
			BuffManager.Instance.deleteBuff(character, buff );
		}
	}
	
	/// <summary>
	/// Always returns true.
	/// </summary>
	public bool opportunityCanAttack(HexaBattleUnit character, HexaBattleUnit target)
	{
		return true;
	}
	
	/// <summary>
	/// Records the target on every opportunity buff. There is no limit here and no buff is removed.
	/// </summary>
	public void opportunityAttack(HexaBattleUnit character, HexaBattleUnit target)
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.opportunityMod) 
				character_buff.opportunityTargets.Add(target);
		}
	}		
	
	/// <summary>
	/// Same flow as vigilanceAttack, using guardTargets and guardNbAttack. With a limit of 1, the
	/// first attack removes the buff.
	/// </summary>
	public void guardAttack(HexaBattleUnit character, HexaBattleUnit target)
	{
		List<Buff> deletedBuff = new List<Buff>();
		foreach (Buff character_buff in character.buffs)
		{	
			if(character_buff.guardMod) 
			{
				character_buff.guardTargets.Add(target);
				if(character_buff.guardTargets.Count == character_buff.guardNbAttack)
					deletedBuff.Add(character_buff);
			}
		}
		foreach(Buff buff in deletedBuff)
		{
			BuffManager.Instance.deleteBuff(character, buff );
		}
	}
	
	/// <summary>
	/// Returns the first standard-bearer bonus (or subclass) of any bearer, or null. Use
	/// getBuffStandardBearerBonus to match a specific bearer.
	/// </summary>
	public BuffStandardBearerBonus hasBuffStandardBearer(HexaBattleUnit character)
	{
		foreach (Buff buff in character.buffs)
		{
			if(buff is BuffStandardBearerBonus)
				return (BuffStandardBearerBonus)buff;
			
		}
		return null;
	}
	
	/// <summary>
	/// False if any buff names this target as its cantAttackUnit. An empty list gives true.
	/// </summary>
	public bool canAttackUnit(HexaBattleUnit character, HexaBattleUnit target)
	{
		foreach (Buff buff in character.buffs)
		{
			if(buff.cantAttackUnit == target)
				return false;
			
		}
		return true;
	}
	/// <summary>
	/// The immunity checks below each return true if any one buff grants the immunity.
	/// </summary>
	public bool immuneTeleport(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneTeleport) 
				return true;
		}
		return false;
	}
	public bool immuneKnockBack(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneKnockBack) 
				return true;
		}
		return false;
	}
	public bool immuneMoveMeleePenality(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneMoveMeleePenality) 
				return true;
		}
		return false;
	}
	public bool immuneOpportunity(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneOpportunity) 
				return true;
		}
		return false;
	}
	public bool immuneOpportunityMove(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneOpportunityMove) 
				return true;
		}
		return false;
	}
	public bool immuneVigilanceAtk(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneVigilanceAtk) 
				return true;
		}
		return false;
	}
	public bool immuneGuardAtk(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneGuardAtk) 
				return true;
		}
		return false;
	}
	public bool immuneCritical(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneCritical) 
				return true;
		}
		return false;
	}
	public bool immuneStun(HexaBattleUnit character) 
	{
		foreach (Buff character_buff in character.buffs)
		{
			if(character_buff.immuneStun) 
				return true;
		}
		return false;
	}
}
