/*
 * Holds one persistent character between battles: its stats, gear, skills, level and XP. The
 * property setters clamp stats into fixed ranges, and the item getters add up the effects of the
 * three gear slots. Call loadPrefab before initPrefab: it creates the battle GameObject, and
 * initPrefab rebuilds the skill list, copies every stat and skill onto its HexaBattleUnit
 * component and binds each skill to it. After a battle, applyBattleSettings reads life and earned
 * XP back from that component. setup must be assigned before any XP, level or skill call, because
 * those index its XPs table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

public class Unit {

      /// <summary>
      /// Set only by loadPrefab; until then getCharacter returns null and initPrefab cannot run.
      /// </summary>
      [NonSerialized] [DoNotSerialize] public GameObject prefab; // not stable

      /// <summary>
      /// team and group are excluded from serialization, so they must be assigned again before
      /// initPrefab copies them onto the battle component.
      /// </summary>
      [NonSerialized] [DoNotSerialize] public Team team; // team
      [NonSerialized] [DoNotSerialize] public Team.Group group; // group in team

   public BattleConfig.UnitType type;
      
   /// <summary>
   /// Damage taken, kept by takeDamages and applyBattleSettings; on most paths it equals the max
   /// life minus the current life.
   /// </summary>
   public int nbDamage;
      
   public Stuff itemWeapon;
   public Stuff itemArmor;
   /// <summary>
   /// Marked optional so saved data that lacks the ring still loads, leaving the field null until
   /// itemRing is first read.
   /// </summary>
   [OptionalField]
   public Stuff _itemRing;
   /// <summary>
   /// The getter creates a StuffRing when the field is null, so reads never yield null, and setting
   /// null only defers a fresh ring to the next read.
   /// </summary>
   [DoNotSerialize] public Stuff itemRing
   {
      	get    
		{
            if (_itemRing == null)
            {
                _itemRing = new StuffRing();
            }
     		return _itemRing;
	    }
      set    
		{
     		_itemRing = value;
	    }
   }
   
   /// <summary>
   /// Supplies the XPs threshold table, the guard, vigilance and opportunity flags, and the methods
   /// that fill skills.
   /// </summary>
   public UnitSetup setup; // caracteristic of units by default and skills

   public SkillMove skillMove; 
   public SkillAttack skillAttack;   
   public SkillChooseDirection skillChooseDirection;   
   public SkillFOV skillFOV;   
   public SkillGuard skillGuard;
   public SkillVigilance skillVigilance;
   public SkillOpportunity skillOpportunity;
   public Skill skillPassive;
   
   public int battlePAMax = 2; // max PA units at 1st step of battle
   /// <summary>
   /// Copied as is onto the battle component in initPrefab.
   /// </summary>
   public int battlePACurrent = 2; // current PA point unit (for attack pass, save attack PA and restore it after, kinf of hack but . . .)
   public bool hasAggro = true;
   public bool hasBackStab = true;
   
   /// <summary>
   /// The strength, critical and dodge backing fields are written only through their clamping
   /// setters.
   /// </summary>
   private int strength_ = 0; // strength of unit (compare with enemy armor to cause damage)
   private float critical_ = 0; // critical% of unit (surprise critic power)
   private float dodge_ = 0;   // dodge % of unit
   
   public int levelPoints = 0; //  can by use for upgrade stats or add skills

   public int XP = 0; // earned XP

   /// <summary>
   /// Kept within 1..99 by the lifeMax setter.
   /// </summary>
   private int lifeMax_ = 1;
   
   public bool firstNight = true;
   /// <summary>
   /// Read through lifeCurrent, which trims it to the in-game max.
   /// </summary>
   private int lifeCurrent_ = 1;

   public int bagIndex = -1;
   
   public List<Skill> skills = new List<Skill>();
   public List<Skill> specialSkills = new List<Skill>();
   public List<Buff> buffs = new List<Buff>();

   public List<SkillLibrary.SKILL> skillsAvailable = new List<SkillLibrary.SKILL>();
   
   /// <summary>
   /// The four points are excluded from serialization; initPrefab hands the same dictionary
   /// instance to the battle unit, so it is shared, not copied.
   /// </summary>
   [NonSerialized] public Dictionary<HexaConfig.direction, Vector3> launchPoint = new Dictionary<HexaConfig.direction, Vector3>();
   [NonSerialized] public Vector3 impactPoint = Vector3.zero;
   [NonSerialized] [OptionalField] public Vector3 UIPoint = Vector3.zero;
   [NonSerialized] public Vector3 hitPoint = Vector3.zero;

   /// <summary>
   /// Default 99 and clamped to 0..100. level_ is clamped to 1..10, but setup.XPs.Count can stop
   /// leveling earlier.
   /// </summary>
   private float accuracy_ = 99f;
   private int level_ = 1; // max level marine = 10 for unit
   public float speed = 15f;

	public Unit()
    {
    }

    /// <summary>
    /// Each clamp tests the incoming value, not the field. Example: 0 is stored as 1, and 150 as
    /// 99.
    /// </summary>
    public int lifeMax
    {
        get
        {
            return lifeMax_;
        }
        set
        {
            lifeMax_ = value;
            lifeMax_ = (value < 1 ? 1 : lifeMax_);
            lifeMax_ = (value > 99 ? 99 : lifeMax_);
        }
    }
    /// <summary>
    /// Base max plus the global modifier from WorldTime; lifeCurrent is capped by this sum, not by
    /// lifeMax.
    /// </summary>
    public int getInGameLifeMax()
    {
        return lifeMax + WorldTime.GetInstance().getGlobalLifeMaxModifier();
    }
    /// <summary>
    /// The getter writes the trimmed value back, so a lower global modifier cuts stored life on the
    /// next read. Example: lifeMax 10 with modifier 2 gives a cap of 12, and setting 15 stores 12.
    /// </summary>
    public int lifeCurrent
    {
        get
        {
            if (lifeCurrent_ > getInGameLifeMax())
            {
                lifeCurrent_ = getInGameLifeMax();
            }
            return lifeCurrent_;
        }
        set
        {
            lifeCurrent_ = value;
            lifeCurrent_ = (value < 0 ? 0 : lifeCurrent_);
            lifeCurrent_ = (value > getInGameLifeMax() ? getInGameLifeMax() : lifeCurrent_);
        }
    }
    /// <summary>
    /// Sums the ADD_ARMOR effect of weapon, armor and ring, truncating each to int before adding;
    /// any slot without the effect adds nothing.
    /// </summary>
    public int armorMax
    {
        get
        {
            int armor = 0;
            if (itemArmor != null && itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR))
            {
                armor += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            }
            if (itemWeapon != null && itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR))
            {
                armor += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            }
            if (itemRing != null && itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR))
            {
                armor += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            }
            return armor;
        }
    }
    /// <summary>
    /// Always the same value as armorMax.
    /// </summary>
    public int armorCurrent
    {
        get
        {
            return armorMax;
        }
    }
    /// <summary>
    /// Only negatives are clamped, to 0; there is no upper bound.
    /// </summary>
    public int strength
    {
        get
        {
            return strength_;
        }
        set
        {
            strength_ = value;
            strength_ = (value < 0 ? 0 : strength_);
        }
    }
    /// <summary>
    /// critical, dodge and accuracy each clamp to 0..100.
    /// </summary>
    public float critical
    {
        get
        {
            return critical_;
        }
        set
        {
            critical_ = value;
            critical_ = (value < 0 ? 0 : critical_);
            critical_ = (value > 100 ? 100 : critical_);
        }
    }
    public float dodge
    {
        get
        {
            return dodge_;
        }
        set
        {
            dodge_ = value;
            dodge_ = (value < 0 ? 0 : dodge_);
            dodge_ = (value > 100 ? 100 : dodge_);
        }
    }
    public float accuracy
    {
        get
        {
            return accuracy_;
        }
        set
        {
            accuracy_ = value;
            accuracy_ = (value < 0 ? 0 : accuracy_);
            accuracy_ = (value > 100 ? 100 : accuracy_);
        }
    }
    /// <summary>
    /// Example: setting 12 stores 10, and 0 stores 1.
    /// </summary>
    public int level
    {
        get
        {
            return level_;
        }
        set
        {
            level_ = value;
            level_ = (value < 1 ? 1 : level_);
            level_ = (value > 10 ? 10 : level_);
        }
    }
    public string getName()
    {
        return UnitUtils.getUnitName(type);
    }
    public string getBiography()
    {
        return UnitUtils.getUnitBiography(type);
    }

	/// <summary>
	/// Max level is the size of the XPs table. Example: with four entries, a unit at level 4 earns
	/// no more XP.
	/// </summary>
	public bool canXP()
    {
		if (lifeCurrent == 0) // dead
        {
			return false;
        }
		if (level >= setup.XPs.Count) // max level
        {
			return false;
        }
		return true;
	}
	
	/// <summary>
	/// XP is cumulative and never reset; the threshold to leave a level is XPs[level - 1]. Example:
	/// thresholds 10 and 25, level 1 with 8 XP plus 20 makes 28, which passes 10 and then 25,
	/// ending at level 3. The loop stops once max level is reached. The result is sent to MetaGame
	/// only when XP was accepted, and the return tells whether any level was gained.
	/// </summary>
	public bool addXP(int nb)
    {
		if (!canXP())
        {
			return false;
        }

		XP += nb;
		bool addLevel = false;
		while (XP >= setup.XPs[level - 1].xp)
        {
			addLevelUp();
			addLevel = true;
            if (!canXP()) // lvl max added
            {
                break;
            }
        }
		
		// save into pool unit
		MetaGame.GetInstance().setMercenearyXP(this);
		
		return addLevel;
	}
	
	// test level up stat
	public bool mayLevelUp(int nb)
    {
		// Uses the same threshold as addXP but changes nothing, so a caller can preview a
		// level-up.
		if (XP + nb >= setup.XPs[level - 1].xp)
        {
			return true;
        }
		return false;
	}
	
	/// <summary>
	/// Returns the life actually gained. Example: life 7 of 12 healed by 10 becomes 12 and returns
	/// 5. A unit at 0 life is treated as dead and gains nothing.
	/// </summary>
	public int heal(int pv)
    {
		if (lifeCurrent == 0) // dead
        {
			return 0;
        }
		
		int lifeBefore = lifeCurrent;
		lifeCurrent += pv;
		if (lifeCurrent > getInGameLifeMax())
        {
			lifeCurrent = getInGameLifeMax();
        }
		return lifeCurrent - lifeBefore;
	}

    public void loadPrefab()
    {
        // Each call instantiates a new object and drops the reference to any earlier one.
        prefab = getUnitPrefab(type); // create prefab with references of use
    }
    /// <summary>
    /// Rebuilds skills first, because the lists below are copied into new lists: later changes to
    /// these lists do not reach the battle unit, although the Skill and Buff objects stay shared.
    /// </summary>
    public void initPrefab()
    {
        // check first skill items spe
        checkSkillItemSpe();

        HexaBattleUnit unit = prefab.GetComponent<HexaBattleUnit>();

        unit.units = this;
        unit.team = team;
        unit.group = group;
        unit.type = type;

        unit.battlePAMax = this.battlePAMax;
        unit.battlePACurrent = this.battlePACurrent;
        // The battle unit gets the in-game max, including the global modifier, which
        // applyBattleSettings reads back later.
        unit.lifeMax = getInGameLifeMax();
        unit.lifeCurrent = this.lifeCurrent;
        unit.armorMax = armorMax;
        unit.armorCurrent = armorCurrent;
        unit.strength = strength;
        unit.critical = critical;
        unit.dodge = dodge;
        unit.accuracy = accuracy;

        unit.itemWeapon = itemWeapon;
        unit.itemArmor = itemArmor;
		unit.itemRing = itemRing;

        unit.skillChooseDirection = skillChooseDirection;
        unit.skillPassive = skillPassive;
        unit.skillMove = skillMove;
        unit.skillAttack = skillAttack;
        unit.skillFOV = skillFOV;
        unit.skillGuard = skillGuard;
        unit.skillVigilance = skillVigilance;
        unit.skillOpportunity = skillOpportunity;

        unit.skills = new List<Skill>(skills);
        unit.specialSkills = new List<Skill>(specialSkills);
        unit.buffs = new List<Buff>(buffs);

        unit.launchPoint = launchPoint;
        unit.impactPoint = impactPoint;
        unit.UIPoint = UIPoint;
        unit.hitPoint = hitPoint;
        unit.speed = speed;

        unit.hasAggro = hasAggro;
        unit.hasBackStab = hasBackStab;

        // Runs after all stats are copied and before any skill is bound to the battle unit.
        unit.initUnit();

        // One SkillStuff per gear slot. The ring slot is never null because of the lazy itemRing
        // getter; weapon and armor are passed as they are.
        unit.skillStuff1 = new SkillStuff();
        unit.skillStuff1.character = unit;
        unit.skillStuff1.item = itemWeapon;
        unit.skillStuff1.initSkill();

        unit.skillStuff2 = new SkillStuff();
        unit.skillStuff2.character = unit;
        unit.skillStuff2.item = itemArmor;
        unit.skillStuff2.initSkill();

        unit.skillStuff3 = new SkillStuff();
        unit.skillStuff3.character = unit;
        unit.skillStuff3.item = itemRing;
        unit.skillStuff3.initSkill();

        // unit _skillChooseDirection + skillMove (specific for fix change after move)
        // we think *1 skillChooseDirection or *2 skillMove
        skillChooseDirection.character = unit;
        // Every skill in this block gets its character before any initSkill call here. Guard,
        // vigilance and opportunity are bound only when their setup flag is on; the
        // choose-direction, move, attack and FOV skills are used without a null check.
        if (skillPassive != null)
        {
            skillPassive.character = unit;
        }
        skillMove.character = unit;
        skillAttack.character = unit;
        skillFOV.character = unit;
        if (setup.guardMod)
        {
            skillGuard.character = unit;
        }
        if (setup.vigilanceMod)
        {
            skillVigilance.character = unit;
        }
        if (setup.opportunityMod)
        {
            skillOpportunity.character = unit;
        }

        skillChooseDirection.initSkill();
        if (skillPassive != null)
        {
            skillPassive.initSkill();
        }
        skillMove.initSkill();
        skillAttack.initSkill();
        skillFOV.initSkill();
        if (setup.guardMod)
        {
            skillGuard.initSkill();
        }
        if (setup.vigilanceMod)
        {
            skillVigilance.initSkill();
        }
        if (setup.opportunityMod)
        {
            skillOpportunity.initSkill();
        }

        // Null entries are dropped before the loop, and skills at level 0 are left unbound and
        // uninitialized.
        unit.skills.RemoveNull();
        foreach (Skill skill in unit.skills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
            skill.character = unit;
            skill.initSkill();
        }

        unit.specialSkills.RemoveNull();
        foreach (Skill skill in unit.specialSkills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
            skill.character = unit;
            skill.initSkill();
        }

        // Buffs only get their character; they are not initialized here.
        unit.buffs.RemoveNull();
        foreach (Buff buff in unit.buffs)
        {
            buff.character = unit;
        }
    }
    /// <summary>
    /// Clears skills, then looks in the bag for the special item matching this unit type. Types
    /// without a case leave itemSpe null. With the item, setup.addSkills fills the list; without
    /// it, setup.addSkillForType does.
    /// </summary>
    public void checkSkillItemSpe()
    {
        Item itemSpe = null;
        skills.Clear();
        bool found = false;
        switch (type)
        {
            case BattleConfig.UnitType.Hero:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_HERO);
                break;
            case BattleConfig.UnitType.SpearMan:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_SPEARMAN);
                break;
            case BattleConfig.UnitType.Archer:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_ARCHER);
                break;
            case BattleConfig.UnitType.Paladin:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_PALADIN);
                break;
            case BattleConfig.UnitType.CrossBowMan:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_CROSSBOWMAN);
                break;
            case BattleConfig.UnitType.StandardBearer:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_STANDARDBEARER);
                break;
            case BattleConfig.UnitType.Scout:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_SCOUT);
                break;
            case BattleConfig.UnitType.Assassin:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_ASSASSIN);
                break;
            case BattleConfig.UnitType.Alchimiste:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_ALCHEMIST);
                break;
            case BattleConfig.UnitType.Mage:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_MAGE);
                break;
			case BattleConfig.UnitType.DarkDruid:
                itemSpe = Bag.GetInventory().get(ItemLibrary.ITEM.SPE_DARKDRUID);
                break;
        }
        // An item whose id is EMPTY counts as no special item.
        if (itemSpe != null && itemSpe.id != ItemLibrary.ITEM.EMPTY)
        {
            found = true;
        }

        if (found)
        {
            setup.addSkills(this);
        }
        else
        {
            setup.addSkillForType(this);
        }
    }
    /// <summary>
    /// Returns null until loadPrefab has run.
    /// </summary>
    public HexaBattleUnit getCharacter()
    {
        if (prefab == null)
        {
            return null;
        }
        HexaBattleUnit unit = prefab.GetComponent<HexaBattleUnit>();
        return unit;
    }

    public GameObject getUnitPrefab(BattleConfig.UnitType unitType)
    {
        // Every type starts from the same unit prefab, placed under the battle layer at the unit z
        // index.
        GameObject prefab = GameObject.Instantiate(Singleton<Library>.Instance.prefabUnits) as GameObject;
        prefab.transform.parent = Singleton<BattleLayer>.Instance.transform;
        prefab.transform.localPosition = new Vector3(0, 0, HexaConfig.zIndexUnit);
        HexaBattleUnit hexaUnit = prefab.GetComponent<HexaBattleUnit>();
        string sprite = UnitUtils.getHexaSpriteName(unitType);
        tk2dSprite spriteComp = hexaUnit.characterSprite.GetComponent<tk2dSprite>();

        // The sprite is set only if the collection contains that name; otherwise the prefab's
        // default sprite stays.
        if (spriteComp.Collection.GetSpriteIdByName(sprite) != -1)
        {
            spriteComp.SetSprite(sprite);
        }
        string animation = UnitUtils.getSpriteAnimationName(unitType) + "SpriteAnimation";


        tk2dSpriteAnimator spriteAnim = hexaUnit.characterSprite.GetComponent<tk2dSpriteAnimator>();
        // Loaded from Resources under the name plus the SpriteAnimation suffix; a missing asset
        // leaves the animator's Library null.
        tk2dSpriteAnimation spriteAnimReference = Resources.Load("prefab/animations/" + animation, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
        spriteAnim.Library = spriteAnimReference;
        return prefab;
    }

    /// <summary>
    /// Does nothing if no battle object exists. A dead unit ends with life 0 and full damage, earns
    /// no XP, and keeps its current skill list.
    /// </summary>
    public void applyBattleSettings(Battle.BattleWinState winState)
    {
        if (getCharacter() == null)
        {
            return;
        }
        lifeCurrent = getCharacter().lifeCurrent;
        // Uses the battle max, which includes the global modifier, while the lifeCurrent setter
        // clamps to this unit's own in-game max.
        nbDamage = getCharacter().lifeMax - getCharacter().lifeCurrent;
        if (getCharacter().isDead)
        {
            lifeCurrent = 0;
            nbDamage = getCharacter().lifeMax;
            return;
        }

        // if win battle : addXP
        if (winState == Battle.BattleWinState.Win)
        {
            // XP counts only on a win, and only for units that survived.
            addXP(getCharacter().XP);
        }

        // Rebuilt with addSkillForType, so any skills that checkSkillItemSpe added from the
        // special item are not restored here.
        skills.Clear();
        setup.addSkillForType(this);
    }

    public void upStat(List<UnitLevelStatChoose> stats)
    {
        foreach (UnitLevelStatChoose statChoose in stats)
        {
            upStat(statChoose.stat, statChoose.statValue);
        }
    }

    /// <summary>
    /// LIFE raises lifeMax first so that the lifeCurrent clamp uses the new cap. Example: 10 of 10
    /// plus 2 gives 12 of 12. Other stats go through their own clamping setters.
    /// </summary>
    public void upStat(UnitLevelStat.TYPE type, int nb)
    {
        switch (type)
        {
            case UnitLevelStat.TYPE.LIFE:
                lifeMax += nb;
                lifeCurrent += nb;
                break;
            case UnitLevelStat.TYPE.STRENGTH:
                strength += nb;
                break;
            case UnitLevelStat.TYPE.DODGE:
                dodge += nb;
                break;
            case UnitLevelStat.TYPE.CRITICAL:
                critical += nb;
                break;
            case UnitLevelStat.TYPE.ACCURACY:
                accuracy += nb;
                break;
            // ARMOR requires itemArmor to be non-null.
            case UnitLevelStat.TYPE.ARMOR:
                // addEffect sums into the armor item's own armor, so only nb is added. Example:
                // armor 2 and weapon 1 with nb 1 leaves 3 on the armor item, 4 in total.
                itemArmor.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, nb);
                break;
        }
    }
    /// <summary>
    /// Adds the skill at level 1 without checking for duplicates.
    /// </summary>
    public void learnSkill(SkillLibrary.SKILL skillID)
    {
        skills.Add(SkillLibrary.get(skillID, 1));
    }
    /// <summary>
    /// Nothing stops levelPoints from going below 0.
    /// </summary>
    public void usePt()
    {
        levelPoints--;
    }

    // *private*
    private void addLevelUp()
    {
        level++;
        levelPoints++;
			WorldMapUI.GetInstance().hasLevelUp = true;

			if(level == 10)
			{
				Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_EXPERT");
			}
	}
    public void levelUp()
    {
        levelUp(1);
    }

    /// <summary>
    /// Passes the table size; levelUp cuts it down to the levels left.
    /// </summary>
    public void levelUpMax()
    {
        int levelMax = setup.XPs.Count;
        levelUp(levelMax);
    }
    /// <summary>
    /// Points already spent are (level - 1) - levelPoints and are carried over. Example: level 3
    /// with 1 point and nbLvl 2 gives newLevel 5 and 4 - 1 = 3 points. XP is set to XPs[newLevel -
    /// 2], the threshold that addXP would have passed to reach newLevel.
    /// </summary>
    public void levelUp(int nbLvl)
    {
        int levelMax = setup.XPs.Count;
        if (level >= levelMax)
        {
            return;
        }
        if (level + nbLvl > levelMax)
        {
            nbLvl = (levelMax - level);
        }

        int newLevel = level + nbLvl;
        levelPoints = newLevel - 1 - (level - 1 - levelPoints);
        level = newLevel;
        XP = setup.XPs[newLevel - 2].xp;
        MetaGame.GetInstance().setMercenearyXP(this);
    }

    /// <summary>
    /// The lifeCurrent setter floors life at 0, so the check below fires exactly when life reaches
    /// 0. A Hero is kept at 1 life; any other type is set to 0 with nbDamage equal to lifeMax.
    /// Returns true in every case.
    /// </summary>
    public bool takeDamages(int nb)
    {
	int nbDmg = (int)nb;
    lifeCurrent -= nbDmg;
    nbDamage += nbDmg;

        // For hero : a hero can't go out of battle (save life)
        if (lifeCurrent <= 0)
        {
                if (type == BattleConfig.UnitType.Hero)
                {
                      // *old* hack old save
                      lifeCurrent = 1;
                      nbDamage = lifeMax - 1;
                }
                else
                {
                        // last damages
                   lifeCurrent = 0;
				   nbDamage = lifeMax;
                }      
		 }
        return true;
    }

    /// <summary>
    /// Sums the item bonus over weapon, armor and ring, truncating each slot's value to int; the
    /// critical, dodge, accuracy and move getters below follow the same pattern.
    /// </summary>
    public int getStrengthModifier()
    {
        int strengthModifier = 0;
        if (itemWeapon != null)
        {
            if (itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH))
            {
                strengthModifier += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            }
        }
        if (itemArmor != null)
        {
            if (itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH))
            {
                strengthModifier += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            }
        }
        if (itemRing != null)
        {
            if (itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH))
            {
                strengthModifier += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            }
        }
        return strengthModifier;
    }
    public int getCriticalModifier()
    {
        int criticalModifier = 0;
        if (itemWeapon != null)
        {
            if (itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.INC_CRITICAL))
            {
                criticalModifier += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.INC_CRITICAL);
            }
        }
        if (itemArmor != null)
        {
            if (itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.INC_CRITICAL))
            {
                criticalModifier += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.INC_CRITICAL);
            }
        }
        if (itemRing != null)
        {
            if (itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.INC_CRITICAL))
            {
                criticalModifier += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.INC_CRITICAL);
            }
        }
        return criticalModifier;
    }
    public int getDodgeModifier()
    {
        int dodgeModifier = 0;
        if (itemWeapon != null)
        {
            if (itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.INC_DODGE))
            {
                dodgeModifier += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.INC_DODGE);
            }
        }
        if (itemArmor != null)
        {
            if (itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.INC_DODGE))
            {
                dodgeModifier += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.INC_DODGE);
            }
        }
        if (itemRing != null)
        {
            if (itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.INC_DODGE))
            {
                dodgeModifier += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.INC_DODGE);
            }
        }
        return dodgeModifier;
    }
    public int getAccuracyModifier()
    {
        int accuracyModifier = 0;
        if (itemWeapon != null)
        {
            if (itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.INC_ACCURACY))
            {
                accuracyModifier += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.INC_ACCURACY);
            }
        }
        if (itemArmor != null)
        {
            if (itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.INC_ACCURACY))
            {
                accuracyModifier += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.INC_ACCURACY);
            }
        }
        if (itemRing != null)
        {
            if (itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.INC_ACCURACY))
            {
                accuracyModifier += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.INC_ACCURACY);
            }
        }
        return accuracyModifier;
    }

    public int getMoveModifier()
    {
        int moveModifier = 0;
        if (itemWeapon != null)
        {
            if (itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.INC_MOVE))
            {
                moveModifier += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.INC_MOVE);
            }
        }
        if (itemArmor != null)
        {
            if (itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.INC_MOVE))
            {
                moveModifier += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.INC_MOVE);
            }
        }
        if (itemRing != null)
        {
            if (itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.INC_MOVE))
            {
                moveModifier += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.INC_MOVE);
            }
        }
        return moveModifier;
    }
    /// <summary>
    /// Melee units get 0, whatever their items give.
    /// </summary>
    public int getRangeModifier()
    {
        int rangeModifier = 0;
        // Melee units never get a range bonus from items.
        if (UnitUtils.getJob(type) == BattleConfig.UnitJob.Melee)
            return rangeModifier;
        if (itemWeapon != null)
        {
            if (itemWeapon.hasEffect(ItemLibrary.ITEM_EFFECT.INC_RANGE))
            {
                rangeModifier += (int)itemWeapon.getEffect(ItemLibrary.ITEM_EFFECT.INC_RANGE);
            }
        }
        if (itemArmor != null)
        {
            if (itemArmor.hasEffect(ItemLibrary.ITEM_EFFECT.INC_RANGE))
            {
                rangeModifier += (int)itemArmor.getEffect(ItemLibrary.ITEM_EFFECT.INC_RANGE);
            }
        }
        if (itemRing != null)
        {
            if (itemRing.hasEffect(ItemLibrary.ITEM_EFFECT.INC_RANGE))
            {
                rangeModifier += (int)itemRing.getEffect(ItemLibrary.ITEM_EFFECT.INC_RANGE);
            }
        }
        return rangeModifier;
    }
    /// <summary>
    /// Lists skills below level 3, so each can still be upgraded. The local list hides the
    /// skillsAvailable field, and specialSkills are not included.
    /// </summary>
    public List<Skill> getSkillNotLevelMax()
    {
        // can upgrade basic skill
        List<Skill> skillsAvailable = new List<Skill>();
        foreach (Skill skill in skills)
        {
            if (skill.skillLevel < 3)
            {
                skillsAvailable.Add(skill);
            }
        }
        return skillsAvailable;
    }

    // utility getter
    public static List<Item> getItems()
    {
        return Bag.GetInventory().items;
    }
}
