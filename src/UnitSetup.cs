/*
 * Holds the level-up data for units and the shared base that turns class settings into a
 * configured Unit. UnitSetup.setup copies the protected stat fields onto the unit, drops the
 * guard, vigilance or opportunity skills that are switched off, and builds the XP table.
 * Mercenaries get a ten-level table of UnitLevel entries, each with two candidate stats and
 * pre-generated options. Enemies instead roll a fresh UnitLevel for each level point through
 * autoLevelUp. UnitLevel.generate turns candidate stats into statsChoose options, and the level-up
 * code picks one option and passes it to unit.upStat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One level step: the cumulative XP it needs, candidate stats with value ranges, the options
/// generated from them, and the skills offered.
/// </summary>
public class UnitLevel
{
    public enum TYPE
    {
        STAT
    }
    public int xp;
    public TYPE type;
    public bool allowMultiStats = true;
    public List<UnitLevelStat.TYPE> statsAvailable = new List<UnitLevelStat.TYPE>();
    public List<UnitLevelStat> stats = new List<UnitLevelStat>();
    /// <summary>
    /// Each inner list is one pickable option, holding one stat increase or two when pairing
    /// applies.
    /// </summary>
    public List<List<UnitLevelStatChoose>> statsChoose = new List<List<UnitLevelStatChoose>>();
    public List<SkillLibrary.SKILL> skillChoice = new List<SkillLibrary.SKILL>();
    public UnitLevel()
    {
    }
    /// <summary>
    /// Rebuilds statsChoose from scratch with one option per entry in stats, in shuffled order, so
    /// a second call replaces the earlier options.
    /// </summary>
    public void generate()
    {
        List<UnitLevelStat.TYPE> list = new List<UnitLevelStat.TYPE>();
        // The types are copied into their own list, so getRandomStat reshuffling this.stats inside
        // the loop does not disturb the iteration.
        foreach (UnitLevelStat unitLevelStat in this.stats)
        {
            list.Add(unitLevelStat.type);
        }
        ListExtensions.Shuffle<UnitLevelStat.TYPE>(list);
        this.statsChoose = new List<List<UnitLevelStatChoose>>();
        for (int i = 0; i < list.Count; i++)
        {
            List<UnitLevelStatChoose> list2 = new List<UnitLevelStatChoose>();
            this.statsChoose.Add(list2);
            UnitLevelStat stat = this.getStat(list[i]);
            // Pairing needs allowMultiStats and a roll of 0, and both setupXP and setupXPenemy
            // turn allowMultiStats off.
            if (this.allowMultiStats && RandomConfig.Range(0, 2) == 0)
            {
                // Each paired roll is halved with Mathf.RoundToInt's round-half-to-even, so 7
                // gives 4 and 5 gives 2. A roll of 1 gives 0, which is raised to 1 so no entry is
                // worth nothing.
                int num = Mathf.RoundToInt((float)stat.getRandom() / 2f);
                if (num == 0)
                {
                    num = 1;
                }
                list2.Add(new UnitLevelStatChoose(stat.type, num));
                UnitLevelStat randomStat = this.getRandomStat(stat.type);
                num = Mathf.RoundToInt((float)randomStat.getRandom() / 2f);
                if (num == 0)
                {
                    num = 1;
                }
                list2.Add(new UnitLevelStatChoose(randomStat.type, num));
            }
            else
            {
                list2.Add(new UnitLevelStatChoose(stat.type, stat.getRandom()));
            }
        }
    }
    /// <summary>
    /// Tops skillChoice up to nb skills that are neither already offered nor already known by the
    /// unit, and returns an existing list of nb or more unchanged. The loop ends only once nb such
    /// skills are found, so skillsAvailable must hold at least that many skills the unit lacks.
    /// </summary>
    public List<SkillLibrary.SKILL> getSkills(Unit unit, int nb)
    {
        if (this.skillChoice.Count >= nb)
        {
            return this.skillChoice;
        }
        int num = this.skillChoice.Count;
        while (num < nb)
        {
            // This shuffles the unit's own pool in place and takes its first entry, so the pool's
            // order changes on every draw.
            ListExtensions.Shuffle<SkillLibrary.SKILL>(unit.skillsAvailable);
            SkillLibrary.SKILL item = unit.skillsAvailable[0];
            bool flag = false;
            foreach (Skill current in unit.skills)
            {
                if (current.skillID == item)
                {
                    flag = true;
                    break;
                }
            }
            if (!this.skillChoice.Contains(item))
            {
                if (!flag)
                {
                    this.skillChoice.Add(item);
                    num++;
                }
            }
        }
        return this.skillChoice;
    }
    /// <summary>
    /// Linear search that returns the first stat of that type, or null if stats has none.
    /// </summary>
    public UnitLevelStat getStat(UnitLevelStat.TYPE type)
    {
        foreach (UnitLevelStat current in this.stats)
        {
            if (current.type == type)
            {
                return current;
            }
        }
        return null;
    }
    /// <summary>
    /// Shuffles stats in place and returns the first entry of a different type, or null when every
    /// entry has the excluded type.
    /// </summary>
    public UnitLevelStat getRandomStat(UnitLevelStat.TYPE excludeType)
    {
        ListExtensions.Shuffle<UnitLevelStat>(this.stats);
        foreach (UnitLevelStat current in this.stats)
        {
            if (current.type != excludeType)
            {
                return current;
            }
        }
        return null;
    }
}
/// <summary>
/// A stat that can rise on level-up, with min and max bounding the increase.
/// </summary>
[System.Serializable]
public class UnitLevelStat
{
    public enum TYPE
    {
        LIFE,
        STRENGTH,
        DODGE,
        CRITICAL,
        ARMOR,
        ACCURACY
    }
    public UnitLevelStat.TYPE type;
    public int min;
    public int max;
    public UnitLevelStat()
    {
    }
    /// <summary>
    /// Passing max + 1 is what lets max itself be rolled when Range excludes its upper bound, so
    /// min 5 and max 10 gives 5 to 10.
    /// </summary>
    public int getRandom()
    {
        return RandomConfig.Range(this.min, this.max + 1);
    }
    public string getLabel()
    {
        return UnitLevelStat.getLabel(this.type);
    }
    /// <summary>
    /// ARMOR has no case and falls through to string.Empty.
    /// </summary>
    public static string getLabel(UnitLevelStat.TYPE typeA)
    {
        switch (typeA)
        {
            case UnitLevelStat.TYPE.LIFE:
                return TextManager.GetText("ui_life");
            case UnitLevelStat.TYPE.STRENGTH:
                return TextManager.GetText("ui_strength");
            case UnitLevelStat.TYPE.CRITICAL:
                return TextManager.GetText("ui_critical");
            case UnitLevelStat.TYPE.DODGE:
                return TextManager.GetText("ui_dodge");
            case UnitLevelStat.TYPE.ACCURACY:
                return TextManager.GetText("ui_accuracy");
        }
        return string.Empty;
    }
}
/// <summary>
/// One increase inside an option, naming the stat and the amount added.
/// </summary>
[System.Serializable]
public class UnitLevelStatChoose
{
    public UnitLevelStat.TYPE stat;
    public int statValue;
    public UnitLevelStatChoose()
    {
    }
    public UnitLevelStatChoose(UnitLevelStat.TYPE a, int b)
    {
        this.stat = a;
        this.statValue = b;
    }
}
[System.Serializable]
public class UnitSetup
{
    public enum AGGRO_TYPE
    {
        NONE,
        ALL,
        ALL_WITHOUT_BACK,
        FRONT,
        FRONT_BEHIND,
        FRONT_ADJACENT
    }
    /// <summary>
    /// The variant index that setup stores from idType, which subclasses switch on in
    /// addSkillForType.
    /// </summary>
    public int type;
    public int orderTurn;
    /// <summary>
    /// Entry k is the step to level k + 2 and carries the cumulative XP for reaching it.
    /// </summary>
    public List<UnitLevel> XPs = new List<UnitLevel>();
    /// <summary>
    /// A value of -1 means no table, so setupXP returns early, and mercenaries force the value to
    /// 10.
    /// </summary>
    public int levelMax = -1;
    public int nbXPGive = 10;
    public Item stuff1;
    public Item stuff2;
    public bool mercenary;
    /// <summary>
    /// These defaults of 1 stay in effect unless a subclass overwrites them before setup copies
    /// them.
    /// </summary>
    protected int life = 1;
    protected int strength = 1;
    protected int critical = 1;
    protected int dodge = 1;
    protected int accuracy = 1;
    protected int moveRange;
    protected int attackMinRange;
    protected int attackMaxRange = 1;
    protected int fovRangeDay;
    protected int fovRangeNight;
    protected int moveMaxUsePerTurn = 100000;
    protected int attackMaxUsePerTurn = 100000;
    protected int battlePAMax;
    public bool guardMod = true;
    public bool vigilanceMod = true;
    public bool opportunityMod = true;
    public bool IAChooseRandomTarget;
    public bool hasAggro = true;
    public UnitSetup.AGGRO_TYPE aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;
    public bool hasBackStab = true;
    public List<List<UnitLevelStat.TYPE>> listStatLevelUp = new List<List<UnitLevelStat.TYPE>>();
    public UnitSetup()
    {
    }
    /// <summary>
    /// Copies the configured fields onto unit and returns that same object, so subclasses fill
    /// their fields first and call this before adding type skills.
    /// </summary>
    public virtual Unit setup(Unit unit, int level, int idType)
    {
        this.type = idType;
        // With GameConfig.ENEMY_LIFE_1 on, only non-mercenaries are cut to 1 life.
        if (!this.mercenary && GameConfig.ENEMY_LIFE_1)
        {
            this.life = 1;
        }
        unit.setup = this;
        unit.level = level;
        // A unit created at level L carries L - 1 level points, and autoLevelUp spends them for
        // enemies.
        unit.levelPoints = level - 1;
        // lifeCurrent and lifeMax are set equal, so nbDamage always comes out 0 here.
        unit.lifeCurrent = (unit.lifeMax = this.life);
        unit.nbDamage = unit.lifeMax - unit.lifeCurrent;
        unit.strength = this.strength;
        unit.dodge = this.dodge;
        unit.critical = this.critical;
        unit.accuracy = this.accuracy;
        unit.hasAggro = this.hasAggro;
        unit.hasBackStab = this.hasBackStab;
        unit.skillMove.range = this.moveRange;
        unit.skillFOV.rangeDay = this.fovRangeDay;
        unit.skillFOV.rangeNight = this.fovRangeNight;
        unit.skillAttack.minRange = this.attackMinRange;
        unit.skillAttack.range = this.attackMaxRange;
        if (!this.guardMod)
        {
            unit.skillGuard = null;
        }
        if (!this.vigilanceMod)
        {
            unit.skillVigilance = null;
        }
        if (!this.opportunityMod)
        {
            unit.skillOpportunity = null;
        }
        unit.battlePAMax = this.battlePAMax;
        unit.skillMove.nbMaxUseTurn = this.moveMaxUsePerTurn;
        unit.skillAttack.nbMaxUseTurn = this.attackMaxUsePerTurn;
        // This must run before the lookup below, which indexes the table it builds.
        this.setupXP();
        if (level != 1)
        {
            if (this.mercenary)
            {
                // A level 3 mercenary starts with XPs[1].xp, which is getXPLevel(2) plus
                // getXPLevel(3).
                unit.XP = this.XPs[level - 2].xp;
            }
        }
        if (!this.mercenary)
        {
            this.autoLevelUp(unit);
        }
        return unit;
    }
    /// <summary>
    /// Spends each level point on one randomly chosen option. Mercenaries walk the prebuilt XPs
    /// table in order, while others get a freshly rolled enemy level per point.
    /// </summary>
    public void autoLevelUp(Unit unit)
    {
        if (this.mercenary)
        {
            int levelPoints = unit.levelPoints;
            for (int i = 0; i < levelPoints; i++)
            {
                UnitLevel unitLevel = this.XPs[i];
                if (unitLevel.type == UnitLevel.TYPE.STAT)
                {
                    // The pick is one of the options generate built for this level, such as either
                    // of a mercenary level's two stat options.
                    List<UnitLevelStatChoose> stats = unitLevel.statsChoose[RandomConfig.Range(0, unitLevel.statsChoose.Count)];
                    unit.upStat(stats);
                }
                else
                {
                    // Fills up to two skill choices, then learns one of those offered at random.
                    unitLevel.getSkills(unit, 2);
                    SkillLibrary.SKILL skill = unitLevel.skillChoice[RandomConfig.Range(0, unitLevel.skillChoice.Count)];
                    unit.learnSkill(skill);
                }
            }
        }
        else
        {
            int levelPoints2 = unit.levelPoints;
            for (int j = 0; j < levelPoints2; j++)
            {
                // Each point gets a new UnitLevel, so a level 4 enemy makes three independent
                // picks among life, strength, critical, dodge and armor.
                UnitLevel unitLevel2 = this.setupXPenemy(j);
                if (unitLevel2.type == UnitLevel.TYPE.STAT)
                {
                    unitLevel2.generate();
                    List<UnitLevelStatChoose> stats2 = unitLevel2.statsChoose[RandomConfig.Range(0, unitLevel2.statsChoose.Count)];
                    unit.upStat(stats2);
                }
            }
        }
    }
    /// <summary>
    /// Builds levelMax UnitLevel entries, each with two fixed-amount stat options and a cumulative
    /// XP threshold.
    /// </summary>
    public void setupXP()
    {
        if (this.mercenary)
        {
            this.levelMax = 10;
        }
        if (this.levelMax == -1)
        {
            return;
        }
        int num = 0;
        this.listStatLevelUp.Clear();
        // Repeated pairs come up more often, for example LIFE with STRENGTH fills three of the ten
        // entries.
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.DODGE, UnitLevelStat.TYPE.CRITICAL });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.DODGE, UnitLevelStat.TYPE.CRITICAL });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.DODGE, UnitLevelStat.TYPE.LIFE });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.LIFE, UnitLevelStat.TYPE.STRENGTH });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.LIFE, UnitLevelStat.TYPE.STRENGTH });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.LIFE, UnitLevelStat.TYPE.STRENGTH });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.CRITICAL, UnitLevelStat.TYPE.STRENGTH });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.CRITICAL, UnitLevelStat.TYPE.STRENGTH });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.CRITICAL, UnitLevelStat.TYPE.LIFE });
        this.listStatLevelUp.Add(new List<UnitLevelStat.TYPE> { UnitLevelStat.TYPE.CRITICAL, UnitLevelStat.TYPE.LIFE });
        ListExtensions.Shuffle<List<UnitLevelStat.TYPE>>(this.listStatLevelUp);
        for (int i = 1; i <= this.levelMax; i++)
        {
            UnitLevel unitLevel = new UnitLevel();
            unitLevel.allowMultiStats = false;
            unitLevel.type = UnitLevel.TYPE.STAT;
            // Thresholds accumulate, so entry 1 needs getXPLevel(2), entry 2 adds getXPLevel(3),
            // and the last adds getXPLevel(levelMax + 1).
            unitLevel.xp = num + WorldConfig.getXPLevel(i + 1);
            num = unitLevel.xp;
            if (unitLevel.type == UnitLevel.TYPE.STAT)
            {
                List<UnitLevelStat.TYPE> statsForLevel = this.getStatsForLevel();
                foreach (UnitLevelStat.TYPE current in statsForLevel)
                {
                    UnitLevelStat unitLevelStat = new UnitLevelStat();
                    // Because min equals max, LIFE and STRENGTH always rise by 1 and DODGE by 7.
                    // Any type not matched first lands in the CRITICAL branch at 7.
                    if (current == UnitLevelStat.TYPE.LIFE)
                    {
                        unitLevelStat.type = UnitLevelStat.TYPE.LIFE;
                        unitLevelStat.min = 1;
                        unitLevelStat.max = 1;
                    }
                    else
                    {
                        if (current == UnitLevelStat.TYPE.STRENGTH)
                        {
                            unitLevelStat.type = UnitLevelStat.TYPE.STRENGTH;
                            unitLevelStat.min = 1;
                            unitLevelStat.max = 1;
                        }
                        else
                        {
                            if (current == UnitLevelStat.TYPE.DODGE)
                            {
                                unitLevelStat.type = UnitLevelStat.TYPE.DODGE;
                                unitLevelStat.min = 7;
                                unitLevelStat.max = 7;
                            }
                            else
                            {
                                unitLevelStat.type = UnitLevelStat.TYPE.CRITICAL;
                                unitLevelStat.min = 7;
                                unitLevelStat.max = 7;
                            }
                        }
                    }
                    unitLevel.stats.Add(unitLevelStat);
                }
            }
            // With allowMultiStats off, this yields two single-stat options, such as LIFE +1 or
            // STRENGTH +1.
            unitLevel.generate();
            this.XPs.Add(unitLevel);
        }
    }
    /// <summary>
    /// Returns both types of one pair, drawn with replacement because the pool is reshuffled but
    /// never shrunk. setupXP must have filled listStatLevelUp first.
    /// </summary>
    public List<UnitLevelStat.TYPE> getStatsForLevel()
    {
        List<UnitLevelStat.TYPE> list = new List<UnitLevelStat.TYPE>();
        ListExtensions.Shuffle<List<UnitLevelStat.TYPE>>(this.listStatLevelUp);
        UnitLevelStat.TYPE item = this.listStatLevelUp[0][0];
        UnitLevelStat.TYPE item2 = this.listStatLevelUp[0][1];
        list.Add(item);
        list.Add(item2);
        return list;
    }
    /// <summary>
    /// One enemy step with five candidates: LIFE 1 to 3, STRENGTH 1 to 2, CRITICAL and DODGE 5 to
    /// 10, and ARMOR 1. It is virtual so a subclass can supply other ranges.
    /// </summary>
    public virtual UnitLevel setupXPenemy(int level)
    {
        UnitLevel unitLevel = new UnitLevel();
        unitLevel.type = UnitLevel.TYPE.STAT;
        unitLevel.allowMultiStats = false;
        UnitLevelStat unitLevelStat = new UnitLevelStat();
        unitLevelStat.type = UnitLevelStat.TYPE.LIFE;
        unitLevelStat.min = 1;
        unitLevelStat.max = 3;
        unitLevel.stats.Add(unitLevelStat);
        unitLevelStat = new UnitLevelStat();
        unitLevelStat.type = UnitLevelStat.TYPE.STRENGTH;
        unitLevelStat.min = 1;
        unitLevelStat.max = 2;
        unitLevel.stats.Add(unitLevelStat);
        unitLevelStat = new UnitLevelStat();
        unitLevelStat.type = UnitLevelStat.TYPE.CRITICAL;
        unitLevelStat.min = 5;
        unitLevelStat.max = 10;
        unitLevel.stats.Add(unitLevelStat);
        unitLevelStat = new UnitLevelStat();
        unitLevelStat.type = UnitLevelStat.TYPE.DODGE;
        unitLevelStat.min = 5;
        unitLevelStat.max = 10;
        unitLevel.stats.Add(unitLevelStat);
        unitLevelStat = new UnitLevelStat();
        unitLevelStat.type = UnitLevelStat.TYPE.ARMOR;
        unitLevelStat.min = 1;
        unitLevelStat.max = 1;
        unitLevel.stats.Add(unitLevelStat);
        return unitLevel;
    }
    /// <summary>
    /// Shuffles the pool in place and returns the first skill the unit does not know. If it knows
    /// every one, it returns whichever entry the shuffle left first.
    /// </summary>
    public SkillLibrary.SKILL getRandomSkill(Unit unit)
    {
        ListExtensions.Shuffle<SkillLibrary.SKILL>(unit.skillsAvailable);
        foreach (SkillLibrary.SKILL current in unit.skillsAvailable)
        {
            bool flag = true;
            foreach (Skill current2 in unit.skills)
            {
                if (current2.skillID == current)
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                return current;
            }
        }
        return unit.skillsAvailable[0];
    }
    /// <summary>
    /// The default adds nothing, and subclasses override it to grant the skill tied to type.
    /// </summary>
    public virtual void addSkillForType(Unit unit)
    {
    }
    public virtual void addSkills(Unit unit)
    {
    }
}
