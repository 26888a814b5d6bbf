/*
 * Holds the player's party as a list of units on the object tagged Player, and offers hiring,
 * lookups and stat or XP changes over it. Every hire overload funnels into one method that
 * enforces the five-unit cap and sets starting XP from the unit's setup table. The event-style
 * methods change one unit or the whole group, then queue a matching effect in the game UI's event
 * window. Saving wraps the list in ArmyIOS and writes it with BinaryFormatter; loading swaps the
 * list back in and then re-applies fixed skill settings to each unit.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Army : MonoBehaviour
{
    /// <summary>
    /// Ordered party list: getUnitAt reads by position, and getUnitsAvailableForRest puts whatever
    /// sits at index 0 first. Loading replaces this list object rather than refilling it.
    /// </summary>
    public List<Unit> units = new List<Unit>();

    ////SAVE LOAD
    public void save()
    {
        // ArmyIOS holds a reference to this same list, so the file reflects the list as it stands
        // at this moment.
        ArmyIOS data = new ArmyIOS(this);
        BinaryFormatter formatter = new BinaryFormatter();
        // File.Create overwrites any earlier army file in the player's save folder.
        FileStream file = File.Create(Singleton<GameSave>.Instance.getPathPlayer() + "/army.txt");
        formatter.Serialize(file, data);
        file.Close();
        Debug.Log("Save Army");
    }

    public void load()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // FileMode.Open requires the file to exist; a missing army.txt makes File.Open throw
        // before the party is touched.
        FileStream file = File.Open(Singleton<GameSave>.Instance.getPathPlayer() + "/army.txt", FileMode.Open);
        ArmyIOS data = (ArmyIOS)formatter.Deserialize(file);
        file.Close();
        // Replaces units with the deserialized list before the loop below, so the settings that
        // follow land on the loaded units.
        data.load(this);
        //setup ui
        foreach (Unit unit in units)
        {
            // Each loaded unit gets its UI defaults, then fixed skill values; whatever the save
            // held for these skill fields is overwritten.
            CreateUnit.setDefaultUISettings(unit);

            // Attack is set to level 1, cost 1, and a use limit of 10000 both per turn and per
            // battle; move, direction and view get the same pair of limits.
            unit.skillAttack.skillLevel = 1;
            unit.skillAttack.nbPACost = 1;
            unit.skillAttack.nbMaxUseTurn = 10000;
            unit.skillAttack.nbMaxUseBattle = 10000;
            unit.skillAttack.canUse = true;
            unit.skillAttack.canCancelSkill = true;
            unit.skillAttack.needRollOverTouch = true;

            unit.skillAttack.hitType = IsoHit.Type.Simple;
            unit.skillAttack.percentDamages = 100;
            unit.skillAttack.isMissable = true;
            unit.skillAttack.isDodgeable = true;
            unit.skillAttack.needAnimationRecul = true;
            unit.skillAttack.hasDamageIcon = true;

            unit.skillAttack.canKnockBack = true;
            unit.skillAttack.canBleeding = true;
            unit.skillAttack.canStun = true;
            unit.skillAttack.canPoison = true;
            unit.skillAttack.canConfuse = true;
            unit.skillAttack.canBlind = true;
            unit.skillAttack.canCripple = true;

            unit.skillChooseDirection.skillLevel = 1;
            unit.skillChooseDirection.canUse = true;
            unit.skillChooseDirection.canCancelSkill = true;
            unit.skillChooseDirection.nbMaxUseTurn = 10000;
            unit.skillChooseDirection.nbMaxUseBattle = 10000;

            unit.skillFOV.skillLevel = 1;
            unit.skillFOV.canUse = true;
            unit.skillFOV.nbMaxUseTurn = 10000;
            unit.skillFOV.nbMaxUseBattle = 10000;

            // Guard, vigilance and opportunity are optional: each is configured only when the unit
            // has that skill object and its setup flag for the mode is on; otherwise it stays as
            // loaded.
            if (unit.skillGuard != null && unit.setup.guardMod)
            {
                unit.skillGuard.skillLevel = 1;
                unit.skillGuard.nbPACost = 1;
                unit.skillGuard.canUse = true;
                unit.skillGuard.canCancelSkill = true;
                unit.skillGuard.needRollOverTouch = true;
                // Unlike attack and move, guard and vigilance get only a per-battle limit here;
                // their per-turn limit is left as loaded.
                unit.skillGuard.nbMaxUseBattle = 10000;
            }

            if (unit.skillVigilance != null && unit.setup.vigilanceMod)
            {
                unit.skillVigilance.skillLevel = 1;
                unit.skillVigilance.nbPACost = 1;
                unit.skillVigilance.canUse = true;
                unit.skillVigilance.canCancelSkill = true;
                unit.skillVigilance.needRollOverTouch = true;
                unit.skillVigilance.nbMaxUseBattle = 10000;
            }


            unit.skillMove.skillLevel = 1;
            unit.skillMove.nbPACost = 1;
            unit.skillMove.nbMaxUseTurn = 10000;
            unit.skillMove.nbMaxUseBattle = 10000;
            unit.skillMove.canUse = true;
            unit.skillMove.canCancelSkill = true;
            unit.skillMove.needRollOverTouch = true;
            if(unit.skillOpportunity != null && unit.setup.opportunityMod)
            {
                unit.skillOpportunity.skillLevel = 1;
                unit.skillOpportunity.canUse = true;
                unit.skillOpportunity.nbMaxUseTurn = 10000;
                unit.skillOpportunity.nbMaxUseBattle = 10000;
            }
        }

        Debug.Log("Load Army");
    }

    public static Army GetInstance()
    {
        // Finds the Player-tagged object on every call, so the lookup cost is paid each time; it
        // fails if no object carries the tag.
        return GameObject.FindGameObjectWithTag("Player").GetComponent<Army>();
    }

    public void reset()
    {
        units.Clear();
    }

    public void newMap()
    {
        // Starts a new map with an empty party.
        units.Clear();
        List<BattleConfig.UnitType> ut = new List<BattleConfig.UnitType>();
        ut.Add(BattleConfig.UnitType.SpearMan);
        ut.Add(BattleConfig.UnitType.Paladin);
        ut.Add(BattleConfig.UnitType.Assassin);
        ut.Add(BattleConfig.UnitType.Archer);
        ut.Add(BattleConfig.UnitType.CrossBowMan);
        ut.Add(BattleConfig.UnitType.Alchimiste);
        ut.Add(BattleConfig.UnitType.StandardBearer);
        ut.Add(BattleConfig.UnitType.Scout);
        ut.Add(BattleConfig.UnitType.Mage);
        ut.Add(BattleConfig.UnitType.DarkDruid);

        ut.Shuffle();
    }

    public void hireMetaGame(BattleConfig.UnitType type, int idType)
    {
        // On Hard the mercenary keeps the level and XP the meta-game stored for its type; on other
        // difficulties it starts at level 1 with no bonus XP.
        if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard)
        {
            // Goes through GetInstance, so the hire lands in the Army on the Player-tagged object.
            GetInstance().hire(type, idType, MetaGame.GetInstance().getMercenaryLevel(type), true, MetaGame.GetInstance().getMercenaryXP(type));
        }
        else
        {
            GetInstance().hire(type, idType, 1, true);
        }
    }

    public void hire(BattleConfig.UnitType type)
    {
        hire(type, 1);
    }

    public void hire(BattleConfig.UnitType type, int level)
    {
        // Picks idType from RandomConfig.Range(0, 3) and passes withStuff as true.
        hire(type, RandomConfig.Range(0, 3), level, true);
    }

    public void hire(BattleConfig.UnitType type, int idType, int level, bool withStuff)
    {
        // Forwards with a bonus XP of 0.
        hire(type, idType, level, withStuff, 0);
    }

    public void hire(BattleConfig.UnitType type, int idType, int level, bool withStuff, int XP)
    {
        // A full party ends the hire here with no unit created.
        if (!canHireUnit())
        {
            return;
        }

        // Unless mercenaries are unlocked, a second unit of a type already in the party is
        // refused.
        if(!GameConfig.UNLOCK_MERCENARIES && getUnit(type) != null)
        {
            return;
        }

        Unit u = CreateUnit.create(null, type, level, idType);

        // Starting XP is the setup's XP table entry at index level - 2 plus the bonus. Example:
        // level 3 with bonus 20 reads XPs[1].xp and adds 20. Level 1 (index -1) or a level past
        // the table gives 0, and the bonus is dropped in that case as well.
        if (level - 2 < 0 || level - 2 >= u.setup.XPs.Count)
        {
            u.XP = 0;
        }
        else
        {
            u.XP = u.setup.XPs[level - 2].xp + XP;
        }

        addUnit(u);

        // Fires when this hire brings the party to exactly five; the cap check above keeps hire
        // from going past five.
        if (units.Count == 5)
        {
            Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_TEAM");
        }
    }

    public List<BattleConfig.UnitType> getAllAvailableUnitType()
    {
        return getAllAvailableUnitType(true);
    }

    /// <summary>
    /// Builds the ten hireable types (Hero is not among them) and optionally shuffles them. It then
    /// strips types already in the party, those the current floor lists in unitAvailables, and the
    /// floor store's quest unit. Each type appears once, so one Remove per match is enough.
    /// </summary>
    public List<BattleConfig.UnitType> getAllAvailableUnitType(bool shuffle)
    {
        List<BattleConfig.UnitType> ut = new List<BattleConfig.UnitType>();
        ut.Add(BattleConfig.UnitType.SpearMan);
        ut.Add(BattleConfig.UnitType.Archer);
        ut.Add(BattleConfig.UnitType.Paladin);
        ut.Add(BattleConfig.UnitType.CrossBowMan);
        ut.Add(BattleConfig.UnitType.StandardBearer);
        ut.Add(BattleConfig.UnitType.Scout);
        ut.Add(BattleConfig.UnitType.Assassin);
        ut.Add(BattleConfig.UnitType.Alchimiste);
        ut.Add(BattleConfig.UnitType.Mage);
        ut.Add(BattleConfig.UnitType.DarkDruid);

        if (shuffle)
        {
            ut.Shuffle();
        }

        foreach (Unit unit in units)
        {
            Debug.LogWarning("Delete type " + unit.type);
            // Remove ignores types that are not in the list, such as Hero.
            ut.Remove(unit.type);
        }

        foreach (BattleConfig.UnitType unit in WorldFloorStore.GetInstance().getFloorCurrent().unitAvailables)
        {
            Debug.LogWarning("Delete type " + unit);
            ut.Remove(unit);
        }

        if (ut.Contains(WorldFloorStore.GetInstance().unitQuest))
        {
            Debug.LogWarning("Delete type " + WorldFloorStore.GetInstance().unitQuest);
            ut.Remove(WorldFloorStore.GetInstance().unitQuest);
        }

        return ut;
    }

    public BattleConfig.UnitType getAvailableUnitType()
    {
        List<BattleConfig.UnitType> avb = getAllAvailableUnitType();

        // The one-argument overload has already shuffled the list; the result is one random type,
        // or None when every type is taken.
        avb.Shuffle();

        if (avb.Count == 0)
        {
            return BattleConfig.UnitType.None;
        }
        else
        {
            return avb[0];
        }
    }

    public List<BattleConfig.UnitType> getHireableUnits()
    {
        // Not shuffled, so the result keeps the fixed order of the list above.
        List<BattleConfig.UnitType> avb = getAllAvailableUnitType(false);

        int i = 0;
        // The index advances only when an entry is kept, because RemoveAt shifts the next entry
        // into slot i.
        while (i < avb.Count)
        {
            if (!MetaGame.GetInstance().unitIsUnlock(avb[i]))
            {
                avb.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
        return avb;
    }

    void addUnit(Unit unit)
    {
        units.Add(unit);
    }

    public void removeUnit(Unit unit)
    {
        units.Remove(unit);
    }

    public bool canHireUnit()
    {
        // Five is the party cap that hire checks.
        if (units.Count >= 5)
        {
            return false;
        }
        return true;
    }

    public List<Unit> getUnitsAvailable()
    {
        List<Unit> us = new List<Unit>();
        foreach (Unit unit in units)
        {
            // Units with life above zero count as available.
            if (unit.lifeCurrent > 0)
            {
                us.Add(unit);
            }
        }
        return us;
    }

    public List<Unit> getUnitsAvailableWithoutHero()
    {
        List<Unit> us = new List<Unit>();
        foreach (Unit unit in units)
        {
            if (unit.type != BattleConfig.UnitType.Hero)
            {
                if (unit.lifeCurrent > 0)
                {
                    us.Add(unit);
                }
            }
        }
        return us;
    }

    /// <summary>
    /// Needs a non-empty party: index 0 is taken first as is, whatever its life, and the living
    /// non-Hero units follow in random order.
    /// </summary>
    public List<Unit> getUnitsAvailableForRest()
    {
        List<Unit> r = new List<Unit>();
        r.Add(units[0]);
        List<Unit> us = getUnitsAvailableWithoutHero();
        us.Shuffle();
        r.AddRange(us);
        return r;
    }

    public Unit getUnit(BattleConfig.UnitType type)
    {
        foreach (Unit unit in units)
        {
            // Returns the first unit of the type, or null. The unit* event methods below
            // dereference the result without a check, so the type must already be in the party.
            if (unit.type == type)
            {
                return unit;
            }
        }
        return null;
    }
    public Unit getUnitAvailable(BattleConfig.UnitType type)
    {
        foreach (Unit unit in units)
        {
            // Skips units whose life is zero, then returns the first remaining unit of the type,
            // or null.
            if (unit.lifeCurrent == 0)
            {
                continue;
            }

            if (unit.type == type)
            {
                return unit;
            }
        }
        return null;
    }

    public Unit getUnitAt(int index)
    {
        // Returns null for an index at or past the end.
        if (units.Count <= index)
        {
            return null;
        }
        return units[index];
    }

    public Unit getRandomUnit()
    {
        // Needs at least one living unit, because u[0] is read without a count check;
        // getRandomMercenary returns null instead.
        List<Unit> u = getUnitsAvailable();
        u.Shuffle();
        return u[0];
    }

    public Unit getRandomMercenary()
    {
        List<Unit> u = getUnitsAvailableWithoutHero();
        if (u.Count == 0)
        {
            return null;
        }
        u.Shuffle();
        return u[0];
    }

    public void disableNight()
    {
        foreach (Unit unit in units)
        {
            // Clears firstNight on every unit, living or not.
            unit.firstNight = false;
        }
    }

    public bool has(BattleConfig.UnitType type)
    {
        foreach (Unit unit in units)
        {
            if (unit.type == type)
            {
                return true;
            }
        }
        return false;
    }


    public void groupGainsXP(int value)
    {
        foreach (Unit unit in units)
        {
            // Every unit gets the XP, including those with zero life, and a single group effect is
            // posted afterwards.
            unit.addXP(value);
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectXPGainGroup(value));
    }

    public void unitTakesDamages(BattleConfig.UnitType type, int value)
    {
        Unit unit = getUnit(type);
        unit.takeDamages(value);
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectHPLoseUnit(unit.type, value));
    }

    public void groupTakesDamages(int value)
    {
        int i = 0;
        // Counts and reads through Army.GetInstance() rather than this instance's list.
        while (i < Army.GetInstance().units.Count)
        {
            Unit u = Army.GetInstance().getUnitAt(i);
            if (u.takeDamages(value))
                //If the unit does not die we go to next idx, otherwise
                //keep the same idx becaus the list elements are one less
                i++;
        }
        // Posts one group effect for the whole pass, carrying the per-unit amount.
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectHPLoseGroup(value));
    }

    public void unitGainXP(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        unit.addXP(nb);
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectXPGainUnit(type, nb));
    }

    public void groupGetHeal(int value)
    {
        foreach (Unit unit in units)
        {
            unit.heal(value);
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectHPGainGroup(value));
    }

    public void unitGainLvl(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        unit.levelUp(nb);
        // Tells the world map UI that a level-up happened; groupGainsLevel below neither sets this
        // flag nor posts an effect.
        WorldMapUI.GetInstance().hasLevelUp = true;
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectLvlGainUnit(type, nb));
    }

    public void groupGainsLevel(int value)
    {
        foreach (Unit unit in units)
        {
            unit.levelUp(value);
        }
    }

    public void unitGainStrength(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        // The addition runs before the zero check, so only the UI effect depends on nb being
        // non-zero; the critical and dodge versions use the same order.
        unit.strength = unit.strength + nb;
        if (nb == 0)
        {
            return;
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitGainStrength(type, nb));
    }
    public void unitGainCritical(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        unit.critical = unit.critical + nb;
        if (nb == 0)
        {
            return;
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitGainCritical(type, nb));
    }
    public void unitGainDodge(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        unit.dodge = unit.dodge + nb;
        if (nb == 0)
        {
            return;
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitGainDodge(type, nb));
    }


    public void unitLoseStrength(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        // Follows the same order as the gain methods: subtract first, then post a lose effect only
        // for a non-zero nb.
        unit.strength = unit.strength - nb;

        if (nb == 0)
        {
            return;
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitLoseStrength(type, nb));

    }
    public void unitLoseCritical(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        unit.critical = unit.critical - nb;

        if (nb == 0)
        {
            return;
        }
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitLoseCritical(type, nb));
    }
    public void unitLoseDodge(BattleConfig.UnitType type, int nb)
    {
        Unit unit = getUnit(type);
        unit.dodge = unit.dodge - nb;

        if (nb == 0) return;
        UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitLoseDodge(type, nb));
    }



    public void groupGainCritical(int nb)
    {
        // Zero returns before any unit is touched. Otherwise every unit, living or not, is changed
        // and gets its own effect, so a party of four posts four effects. The other group stat
        // methods below work the same way.
        if (nb == 0)
        {
            return;
        }

        foreach (Unit unit in units)
        {
            unit.critical = unit.critical + nb;

            UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitGainCritical(unit.type, nb));

        }

    }
    public void groupGainDodge(int nb)
    {
        if (nb == 0)
        {
            return;
        }

        foreach (Unit unit in units)
        {
            unit.dodge = unit.dodge + nb;

            UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitGainDodge(unit.type, nb));

        }
    }
    public void groupGainStrenght(int nb)
    {
        if (nb == 0)
        {
            return;
        }

        foreach (Unit unit in units)
        {
            unit.strength = unit.strength + nb;

            UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitGainStrength(unit.type, nb));

        }
    }

    public void groupLoseCritical(int nb)
    {
        if (nb == 0)
        {
            return;
        }

        foreach (Unit unit in units)
        {
            unit.critical = unit.critical - nb;

            UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitLoseCritical(unit.type, nb));

        }
    }
    public void groupLoseDodge(int nb)
    {
        if (nb == 0)
        {
            return;
        }

        foreach (Unit unit in units)
        {
            unit.dodge = unit.dodge - nb;

            UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitLoseDodge(unit.type, nb));

        }
    }
    public void groupLoseStrenght(int nb)
    {
        if (nb == 0)
        {
            return;
        }

        foreach (Unit unit in units)
        {
            unit.strength = unit.strength - nb;

            UIGame.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectUnitLoseStrength(unit.type, nb));

        }
    }
}

/// <summary>
/// Serializable holder for the party list, written and read by Army.save and Army.load.
/// </summary>
[System.Serializable]
public class ArmyIOS
{
    public List<Unit> units = new List<Unit>();

    public ArmyIOS(Army go)
    {
        // Stores the reference, not a copy, so the formatter walks the live list when it
        // serializes.
        units = go.units;
    }

    public void load(Army go)
    {
        // Hands the deserialized list to the Army as its new list.
        go.units = units;
    }
}
