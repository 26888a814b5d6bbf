/*
 * Builds a battle Unit for a given team, unit type and level in two passes that must run in order.
 * create makes a Unit with one fresh object for each skill slot and stores the team and type.
 * setDefaultSettings reads that type and fills in the attack skill, guard and other skill
 * overrides, items, projectile, per-direction launch offsets, placement points and speed.
 * setDefaultPower then hands the unit to a per-type setup class together with level and idType,
 * and whatever that returns is the final unit. setDefaultUISettings is public and resets only the
 * projectile and placement points of an existing unit, without touching its skills, items or
 * speed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Create a corresponding unit with type
/// </summary>
public static class CreateUnit
{
  /// <summary>
  /// Convenience overload for callers that have no idType; it forwards 0 as the idType, so the
  /// per-type setup classes receive 0 in that case.
  /// </summary>
  public static Unit create( Team team, BattleConfig.UnitType type, int level )
  {
	// Delegates to the four-argument overload, so both entry points build the unit through the
	// same steps.
	return create(team, type, level, 0);
  }
  
  /// <summary>
  /// Create a corresponding unit with type and parameter
  /// </summary>
  public static Unit create( Team team, BattleConfig.UnitType type, int level, int idType)
  {
    // A fresh Unit on every call, so units built by separate calls never share these skill slot
    // objects; the library skills assigned later may be another matter.
    Unit unit = new Unit();
    // Every skill slot gets a plain base object first, so each slot is non-null before any
    // per-type code runs. setDefaultSettings relies on this: enemy cases that never assign
    // skillAttack still write attackStatus and algoArea on this base SkillAttack, and the final
    // projectile assignment dereferences skillAttack for every type.
    unit.skillMove = new SkillMove();
    unit.skillAttack = new SkillAttack();
    unit.skillChooseDirection = new SkillChooseDirection();
    unit.skillFOV = new SkillFOV();
    unit.skillGuard = new SkillGuard();
    unit.skillVigilance = new SkillVigilance();
    unit.skillOpportunity = new SkillOpportunity();
    // team and type have to be set before the two setup passes, because both switches select their
    // branch from unit.type.
    unit.team = team;
    unit.type = type;
    // Settings come before power, so the per-type setup in setDefaultPower sees the skills, items
    // and points already in place. Any field that setup assigns on the unit replaces the value
    // chosen here.
    unit = setDefaultSettings(unit);
    // The Unit returned by the per-type setup replaces the local reference, so the result is
    // whatever that setup returns and not necessarily the object created above.
    unit = setDefaultPower(unit, level, idType);
    
    // Example: create(team, Archer, 3) forwards idType 0. Settings give it the ATTACK_ARCHER
    // library attack with Range and NoDiagonals, a SkillVigilanceArcher, an Arrow projectile with
    // a Simple hit, six launch offsets, a bow, light armor and a ring. UnitBowman.setup(unit, 3,
    // 0) then produces the returned unit.
    return unit;
  }
  
  // Set default settings according to unit type
  private static Unit setDefaultSettings(Unit unit)
  {
    // Stays null unless a ranged case creates one, so melee types end with no projectile on their
    // attack skill.
    IsoProjectile projectile = null;
    // A new, empty dictionary on each call. Cases that fill it add each of the six directions
    // exactly once. Dictionary.Add throws ArgumentException on a repeated key, so a case must
    // never add the same direction twice.
    Dictionary<HexaConfig.direction, Vector3> launchPoint = new Dictionary<HexaConfig.direction, Vector3>();
    // impactPoint and hitPoint start equal at (0, 1.21, 0), and no case changes either of them, so
    // every unit leaves this method with both at that value.
    Vector3 impactPoint = new Vector3(0f, 1.21f, 0f);
    Vector3 hitPoint = new Vector3(0f, 1.21f, 0f);
    // Default UI anchor height of 3.8. Only the Vampire case replaces it, with 5.2.
    Vector3 UIPoint = new Vector3(0f, 3.8f, 0f);
    // No case reassigns this local, and it is written to unit.speed after the switch, so every
    // unit leaves this method with speed 14.28f.
    float speed = 14.28f;
    
    // Default Item
    unit.itemWeapon = new StuffSword();
    // Default kit applied before the switch, so a type whose case sets no items, such as every
    // enemy type, still ends with a sword and light armor.
    unit.itemArmor = new StuffArmorLight();
    // No case replaces the ring, so each unit built here carries a StuffRing.
    unit.itemRing = new StuffRing();
    
    // Personalize
    switch (unit.type)
    {
      // ALLY ////////////////////////////////////////////////
      case BattleConfig.UnitType.Hero:
      case BattleConfig.UnitType.BadHero:
        // Replaces the base SkillAttack from create with the object SkillLibrary returns for this
        // key. The 'as' cast yields null if that object is not a SkillAttack, and the next line
        // would then throw NullReferenceException. The following lines change fields on whatever
        // object the library returned.
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_HERO) as SkillAttack;
        // Melee pattern used by every CAC case in this switch: attackStatus CAC paired with the
        // Cross tile area. Ranged cases instead pair Range with NoDiagonals.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;

        // Hero and BadHero share one case, so both get the same attack, items and, since no launch
        // points are added, an empty launchPoint dictionary.
        unit.itemWeapon = new StuffSword();
        unit.itemArmor = new StuffArmorLight();
        break;
      
      case BattleConfig.UnitType.SpearMan:
      case BattleConfig.UnitType.BadSpearMan:
        // SpearMan and BadSpearMan share this case, so both get the spearman library attack with a
        // spear and heavy armor. They only diverge in setDefaultPower, which gives each its own
        // setup class.
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_SPEARMAN) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;

        unit.itemWeapon = new StuffSpear();
        unit.itemArmor = new StuffArmorHeavy();
      break;
      
      case BattleConfig.UnitType.Paladin:
      case BattleConfig.UnitType.BadPaladin:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_PALADIN) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        
        // Paladin types are the only ones here to swap in SkillGuardPaladin. Every other type
        // keeps the base SkillGuard from create unless its case installs its own guard class.
        unit.skillGuard = new SkillGuardPaladin();

        unit.itemWeapon = new StuffLongSword();
        unit.itemArmor = new StuffArmorHeavy();
      break;

      case BattleConfig.UnitType.Assassin:
        // Assassin is melee (CAC, Cross) but still receives six launch offsets, while its
        // projectile stays null.
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_ASSASSIN) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;

        // Launch offsets are keyed by facing direction, with mirrored x values for the left and
        // right variants; for example TopLeft is (-0.98, 1.79, 0) and TopRight is (0.98, 1.79, 0).
        // The same six values recur in several other cases.
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
        
        unit.itemWeapon = new StuffDagger();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      case BattleConfig.UnitType.BadAssassin:
        // BadAssassin has its own case, unlike most paired types. It matches Assassin in attack,
        // launch points and items, and differs only by installing SkillGuardAssassin.
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_ASSASSIN) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        
        unit.skillGuard = new SkillGuardAssassin();
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));

        unit.itemWeapon = new StuffDagger();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      // Three druid types share one case: same library attack, a staff, light armor and no launch
      // points. setDefaultPower sends each of them to its own setup class.
      case BattleConfig.UnitType.DarkDruid:
      case BattleConfig.UnitType.BadDarkDruid:
      case BattleConfig.UnitType.BadDarkDruidUnlock:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_DARKDRUID) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        
        unit.itemWeapon = new StuffStaff();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      case BattleConfig.UnitType.Archer:
      case BattleConfig.UnitType.BadArcher:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_ARCHER) as SkillAttack;
        // Ranged pattern: attackStatus Range with the NoDiagonals tile area. Every Range case in
        // this switch also creates a projectile and adds six launch points.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        // Archer types are the only ones given SkillVigilanceArcher. All others keep the base
        // SkillVigilance created in create.
        unit.skillVigilance = new SkillVigilanceArcher();
        
        // The projectile is only built here. It is attached to unit.skillAttack after the switch,
        // once the final attack skill object is known.
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;

        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));

        unit.itemWeapon = new StuffBow();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      case BattleConfig.UnitType.CrossBowMan:
      case BattleConfig.UnitType.BadCrossBowMan:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_CROSSBOWMAN) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;
        
        // Crossbow offsets differ from the archer set; for example TopLeft sits at (-2.145, 2.167,
        // 0) against the archer's (-0.98, 1.79, 0). setDefaultUISettings repeats these same values
        // for crossbow types.
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-2.145f, 2.167f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(2.145f, 2.167f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.26f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.26f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.924f, 1.393f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.924f, 1.393f, 0f));
        
        unit.itemWeapon = new StuffCrossbow();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      case BattleConfig.UnitType.Alchimiste:
      case BattleConfig.UnitType.BadAlchimiste:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_ALCHEMIST) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        // Alchemist types are one of the two cases, with ThiefBomb, that pair a Bomb projectile
        // with the ExplosionBombe hit type. The other ranged cases use a Simple hit.
        projectile.type = IsoProjectile.ProjectileType.Bomb;
        projectile.hitType = IsoHit.Type.ExplosionBombe;
        
        // This offset set, starting at TopLeft (-1.235, 3.172, 0), is shared by the alchemist
        // types, EvilWarlock and ThiefBomb.
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.235f, 2.619f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.41f, 2.619f, 0f));
        
        unit.itemWeapon = new StuffGlove();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      case BattleConfig.UnitType.StandardBearer:
      case BattleConfig.UnitType.BadStandardBearer:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_STANDARDBEARER) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        
        // StandardBearer types are melee, yet they get their own guard class and the six common
        // launch offsets with a null projectile.
        unit.skillGuard = new SkillGuardStandardBearer();
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
        
        unit.itemWeapon = new StuffAxe();
        unit.itemArmor = new StuffArmorHeavy();
      break;
      
      case BattleConfig.UnitType.Scout:
      case BattleConfig.UnitType.BadScout:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_SCOUT) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;

        // Scout types are the only ones to replace the field-of-view skill, with SkillFOVScout.
        // Every other unit keeps the base SkillFOV from create.
        unit.skillFOV = new SkillFOVScout();
        
        projectile = new IsoProjectile();
        // Boomerang projectile with a Simple hit, launched from the common six offsets.
        projectile.type = IsoProjectile.ProjectileType.Boomerang;
        projectile.hitType = IsoHit.Type.Simple;
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
        
        unit.itemWeapon = new StuffBoomerang();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      case BattleConfig.UnitType.Mage:
      case BattleConfig.UnitType.BadMage:
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_MAGE) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        // Mage types use a Wind projectile with a Simple hit. EvilWarlock also uses Wind but with
        // the alchemist offset set.
        projectile.type = IsoProjectile.ProjectileType.Wind;
        projectile.hitType = IsoHit.Type.Simple;
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
        
        unit.itemWeapon = new StuffBook();
        unit.itemArmor = new StuffArmorLight();
      break;
      
      // ENEMY ////////////////////////////////////////////////
      case BattleConfig.UnitType.Wolf:
        unit.speed = 20;
        
        // Enemy cases from here on do not fetch a library attack. They configure the base
        // SkillAttack created in create. Wolf types additionally set hitType to Slash on it.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        unit.skillAttack.hitType = IsoHit.Type.Slash;
      break;
      
      case BattleConfig.UnitType.ChiefWolf:
        unit.speed = 20;
        
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        unit.skillAttack.hitType = IsoHit.Type.Slash;
      break;

      case BattleConfig.UnitType.EnemyHallebardier:
        // Plain melee enemy: the base SkillAttack set to CAC and Cross, no projectile, empty
        // launchPoint and the default sword, light armor and ring.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;

      case BattleConfig.UnitType.EnemyArcher:
        // Ranged enemy using the base SkillAttack rather than a library attack. It gets an Arrow
        // projectile and an offset set also used by CrossBowBandit and SkeletonArcher.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;

        // This offset set starts at TopLeft (-0.9, 1.9, 0) and is shared by EnemyArcher,
        // CrossBowBandit and SkeletonArcher.
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.9f, 1.9f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.9f, 1.9f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.13f, 0.84f, 0f));
      break;
      
      case BattleConfig.UnitType.AxeBarbarian:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.BearFemale:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.BearMale:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.Captain:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.CrossBowBandit:
        // Same projectile and offsets as EnemyArcher. The two differ only in the setup class
        // chosen in setDefaultPower.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;

        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.9f, 1.9f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.9f, 1.9f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.13f, 0.84f, 0f));
      break;
      
      case BattleConfig.UnitType.Dog:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.EvilDukeBoss:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.EvilDukeBossStep2:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.EvilWarlock:
        // EvilWarlock combines a Wind projectile with the alchemist offset set, so its shots start
        // from the higher points, for example TopLeft at y 3.172.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Wind;
        projectile.hitType = IsoHit.Type.Simple;
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.235f, 2.619f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.41f, 2.619f, 0f));
      break;
      
      case BattleConfig.UnitType.LeaderBarbarian:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.ShieldBarbarian:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.ShieldSoldier:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.ThiefBandit:
        // ThiefBandit replaces the base attack with its own SkillAttackThiefBandit instance and
        // its guard with SkillGuardThiefBandit. It is one of the few enemy cases that swaps skill
        // classes.
        unit.skillAttack = new SkillAttackThiefBandit();
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;

        unit.skillGuard = new SkillGuardThiefBandit();
      break;
      
      case BattleConfig.UnitType.ThiefBomb:
        // ThiefBomb reuses the alchemist library attack, the Bomb projectile and the alchemist
        // offsets. Only its setup class in setDefaultPower differs from the alchemist types.
        unit.skillAttack = SkillLibrary.get(SkillLibrary.SKILL.ATTACK_ALCHEMIST) as SkillAttack;
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Bomb;
        projectile.hitType = IsoHit.Type.ExplosionBombe;
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.235f, 2.619f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.41f, 2.619f, 0f));
      break;
      
      case BattleConfig.UnitType.BlackKnight:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.LieutenantShear:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.Barka:
        // Barka is the only type that replaces the move skill, with SkillMoveTeleport, and it
        // pairs this with SkillAttackTeleport.
        unit.skillMove = new SkillMoveTeleport();

        unit.skillAttack = new SkillAttackTeleport();
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.LordWolf:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.LordBarbarian:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;

      case BattleConfig.UnitType.Peasant:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;

      case BattleConfig.UnitType.PeasantZombie:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;

      case BattleConfig.UnitType.Rottweiller:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.SkeletonArcher:
        // Ranged skeleton: the base SkillAttack set to Range, an Arrow projectile, and the
        // EnemyArcher offset set.
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.Range;
        unit.skillAttack.algoArea = TileArea.Algo.NoDiagonals;
        
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;

        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.9f, 1.9f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.9f, 1.9f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.13f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.13f, 0.84f, 0f));
      break;
      
      case BattleConfig.UnitType.SkeletonSoldier:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.SkeletonKing:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
      break;
      
      case BattleConfig.UnitType.Vampire:
        unit.skillAttack.attackStatus = BattleConfig.AttackStatus.CAC;
        unit.skillAttack.algoArea = TileArea.Algo.Cross;
        
        // Override type customize
        UIPoint = new Vector3(0f, 5.2f, 0f);
      break;
    }
    
    // Merge settings
    unit.skillAttack.projectile = projectile;
    // Assigned even when empty, so melee units end up with an empty dictionary rather than a null
    // launchPoint.
    unit.launchPoint = launchPoint;
    unit.impactPoint = impactPoint;
    unit.hitPoint = hitPoint;
    unit.UIPoint = UIPoint;
    // Writes the local speed, 14.28f for every type, onto the unit.
    unit.speed = speed;

    return unit;
  }
  
  // Special method for our customize unit
  public static Unit setDefaultUISettings(Unit unit)
  {
    // Recomputes the projectile and placement points of an existing unit from its type, with the
    // same values setDefaultSettings uses for the ally types. Skills, items, speed and team are
    // left as they are. It needs unit.skillAttack to be non-null, or the assignment after the
    // switch throws. Enemy types have no case here, so they end with a null projectile, an empty
    // launchPoint and the default UIPoint.
    IsoProjectile projectile = null;
    Dictionary<HexaConfig.direction, Vector3> launchPoint = new Dictionary<HexaConfig.direction, Vector3>();
    Vector3 impactPoint = new Vector3(0f, 1.21f, 0f);
    Vector3 hitPoint = new Vector3(0f, 1.21f, 0f);
    Vector3 UIPoint = new Vector3(0f, 3.8f, 0f);

	// Only ally types and their Bad counterparts are listed. A type with no case keeps the
	// defaults declared above.
	switch (unit.type)
    {
      // ALLY ////////////////////////////////////////////////
      case BattleConfig.UnitType.Hero:
      // Melee ally types add nothing, leaving a null projectile and an empty launchPoint, as in
      // setDefaultSettings.
      case BattleConfig.UnitType.BadHero:
        break;
      
      case BattleConfig.UnitType.SpearMan:
      case BattleConfig.UnitType.BadSpearMan:
      break;
      
      case BattleConfig.UnitType.Paladin:
      case BattleConfig.UnitType.BadPaladin:
      break;

      case BattleConfig.UnitType.Assassin:
        // Same six offsets as the Assassin case in setDefaultSettings, so calling this on an
        // assassin restores those values.
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
      break;
      
      case BattleConfig.UnitType.BadAssassin:
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
      break;
      
      case BattleConfig.UnitType.DarkDruid:
      case BattleConfig.UnitType.BadDarkDruid:
      case BattleConfig.UnitType.BadDarkDruidUnlock:
      break;
      
      case BattleConfig.UnitType.Archer:
      case BattleConfig.UnitType.BadArcher:
        // Builds a new IsoProjectile instead of reusing the unit's current one, so any projectile
        // already on the attack skill is dropped.
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;

        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
      break;
      
      case BattleConfig.UnitType.CrossBowMan:
      case BattleConfig.UnitType.BadCrossBowMan:
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Arrow;
        projectile.hitType = IsoHit.Type.Simple;
        
        // Crossbow offsets match those in setDefaultSettings, including the wider TopLeft (-2.145,
        // 2.167, 0).
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-2.145f, 2.167f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(2.145f, 2.167f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.26f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.26f, 0.84f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.924f, 1.393f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.924f, 1.393f, 0f));
      break;
      
      case BattleConfig.UnitType.Alchimiste:
      case BattleConfig.UnitType.BadAlchimiste:
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Bomb;
        projectile.hitType = IsoHit.Type.ExplosionBombe;
        
        // Alchemist offsets match setDefaultSettings, with Bomb and ExplosionBombe as there.
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(1.235f, 3.172f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.41f, 2.066f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.235f, 2.619f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.41f, 2.619f, 0f));
      break;
      
      case BattleConfig.UnitType.StandardBearer:
      case BattleConfig.UnitType.BadStandardBearer:
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
      break;
      
      case BattleConfig.UnitType.Scout:
      case BattleConfig.UnitType.BadScout:
        // Scout values match setDefaultSettings: a Boomerang projectile and the common six
        // offsets.
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Boomerang;
        projectile.hitType = IsoHit.Type.Simple;
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
      break;
      
      case BattleConfig.UnitType.Mage:
      case BattleConfig.UnitType.BadMage:
        // Mage values match setDefaultSettings: a Wind projectile with a Simple hit.
        projectile = new IsoProjectile();
        projectile.type = IsoProjectile.ProjectileType.Wind;
        projectile.hitType = IsoHit.Type.Simple;
        
        launchPoint.Add(HexaConfig.direction.TopLeft, new Vector3(-0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.TopRight, new Vector3(0.98f, 1.79f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomLeft, new Vector3(-1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.BottomRight, new Vector3(1.14f, 0.933f, 0f));
        launchPoint.Add(HexaConfig.direction.Left, new Vector3(-1.28f, 1.29f, 0f));
        launchPoint.Add(HexaConfig.direction.Right, new Vector3(1.28f, 1.29f, 0f));
      break;
    }
    
    // Overwrites the attack skill's projectile even when the result is null, so melee and unlisted
    // types lose any projectile they had.
    unit.skillAttack.projectile = projectile;
    unit.launchPoint = launchPoint;
    unit.impactPoint = impactPoint;
    unit.hitPoint = hitPoint;
    unit.UIPoint = UIPoint;
	// Returns the same Unit instance it was given, changed in place.
	return unit;
}

  // Set default power according to unit type and level
  private static Unit setDefaultPower(Unit unit, int level, int idType)
  {
    // Picks one setup class per type, including separate classes for each ally and its Bad
    // counterpart, and passes level and idType through unchanged. The two switches in this class
    // cover the same set of types. There is no default branch, so an unlisted type is returned
    // exactly as setDefaultSettings left it.
    switch (unit.type)
    {
      // ALLY ////////////////////////////////////////////////
      case BattleConfig.UnitType.Hero:
        // Each branch creates a new setup object and keeps the Unit it returns. The result depends
        // entirely on the per-type setup.
        UnitHero unitHero = new UnitHero();
        unit = unitHero.setup(unit, level, idType);
        break;
      
      case BattleConfig.UnitType.BadHero:
        // BadHero shares a settings case with Hero but has its own setup class, so the two can
        // differ in power even though their skills and items are identical.
        UnitBadHero unitBadHero = new UnitBadHero();
        unit = unitBadHero.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.SpearMan:
        UnitSpearman unitSpearman= new UnitSpearman();
        unit = unitSpearman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Paladin:
        UnitPaladin unitPaladin= new UnitPaladin();
        unit = unitPaladin.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Assassin:
        UnitAssassin unitAssassin= new UnitAssassin();
        unit = unitAssassin.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadSpearMan:
        UnitBadSpearman unitBadSpearman= new UnitBadSpearman();
        unit = unitBadSpearman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadPaladin:
        UnitBadPaladin unitBadPaladin= new UnitBadPaladin();
        unit = unitBadPaladin.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadAssassin:
      UnitBadAssassin unitBadAssassin= new UnitBadAssassin();
        unit = unitBadAssassin.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Archer:
        // The setup class name does not always follow the enum name; here Archer maps to
        // UnitBowman, and BadArcher below maps to UnitBadBowman.
        UnitBowman unitBowman = new UnitBowman();
        unit = unitBowman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.CrossBowMan:
        UnitCrossBowman unitCrossBowman = new UnitCrossBowman();
        unit = unitCrossBowman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Alchimiste:
        UnitAlchemist unitAlchemist = new UnitAlchemist();
        unit = unitAlchemist.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadArcher:
        UnitBadBowman unitBadBowman = new UnitBadBowman();
        unit = unitBadBowman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadCrossBowMan:
        UnitBadCrossBowman unitBadCrossBowman = new UnitBadCrossBowman();
        unit = unitBadCrossBowman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadAlchimiste:
        UnitBadAlchemist unitBadAlchemist = new UnitBadAlchemist();
        unit = unitBadAlchemist.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.StandardBearer:
        UnitStandardbearer unitStandardbearer = new UnitStandardbearer();
        unit = unitStandardbearer.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Scout:
        UnitScout unitScout = new UnitScout();
        unit = unitScout.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Mage:
        UnitMage unitMage = new UnitMage();
        unit = unitMage.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadStandardBearer:
        UnitBadStandardbearer unitBadStandardbearer = new UnitBadStandardbearer();
        unit = unitBadStandardbearer.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadScout:
        UnitBadScout unitBadScout = new UnitBadScout();
        unit = unitBadScout.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadMage:
        UnitBadMage unitBadMage = new UnitBadMage();
        unit = unitBadMage.setup(unit, level, idType);
      break;
      
      // New Ally ///////////////////////////////////////////
      case BattleConfig.UnitType.DarkDruid:
        // Each of the three druid types gets its own setup class, although all three share one
        // case in setDefaultSettings.
        UnitDarkDruid unitDarkDruid = new UnitDarkDruid();
        unit = unitDarkDruid.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadDarkDruid:
        UnitBadDarkDruid unitBadDarkDruid = new UnitBadDarkDruid();
        unit = unitBadDarkDruid.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BadDarkDruidUnlock:
        UnitBadDarkDruidUnlock unitBadDarkDruidUnlock = new UnitBadDarkDruidUnlock();
        unit = unitBadDarkDruidUnlock.setup(unit, level, idType);
      break;

      // ENEMY ////////////////////////////////////////////////
      case BattleConfig.UnitType.Wolf:
        // Enemy types start here; each again has exactly one setup class with the same level and
        // idType arguments.
        UnitWolf unitWolf = new UnitWolf();
        unit = unitWolf.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.ChiefWolf:
        UnitChiefWolf unitChiefWolf = new UnitChiefWolf();
        unit = unitChiefWolf.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.EnemyHallebardier:
        // EnemyHallebardier maps to UnitRedSpearman, and EnemyArcher below maps to UnitRedBowman.
        UnitRedSpearman unitRedSpearman= new UnitRedSpearman();
        unit = unitRedSpearman.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.EnemyArcher:
        UnitRedBowman unitRedBowman= new UnitRedBowman();
        unit = unitRedBowman.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.AxeBarbarian:
        UnitAxeBarbarian unitAxeBarbarian= new UnitAxeBarbarian();
        unit = unitAxeBarbarian.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BearFemale:
        UnitBearFemale unitBearFemale= new UnitBearFemale();
        unit = unitBearFemale.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BearMale:
        UnitBearMale unitBearMale= new UnitBearMale();
        unit = unitBearMale.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Captain:
        UnitCaptain unitCaptain = new UnitCaptain();
        unit = unitCaptain.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.CrossBowBandit:
        UnitCrossBowBandit unitCrossBowBandit = new UnitCrossBowBandit();
        unit = unitCrossBowBandit.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Dog:
        UnitDog unitDog = new UnitDog();
        unit = unitDog.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.EvilDukeBoss:
        UnitEvilDukeBoss unitEvilDukeBoss = new UnitEvilDukeBoss();
        unit = unitEvilDukeBoss.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.EvilDukeBossStep2:
        UnitEvilDukeBossStep2 unitEvilDukeBossStep2 = new UnitEvilDukeBossStep2();
        unit = unitEvilDukeBossStep2.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.EvilWarlock:
        UnitEvilWarlock unitEvilWarlock = new UnitEvilWarlock();
        unit = unitEvilWarlock.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.LeaderBarbarian:
        UnitLeaderBarbarian unitLeaderBarbarian= new UnitLeaderBarbarian();
        unit = unitLeaderBarbarian.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.ShieldBarbarian:
        UnitShieldBarbarian unitShieldBarbarian = new UnitShieldBarbarian();
        unit = unitShieldBarbarian.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.ShieldSoldier:
        UnitShieldSoldier unitShieldSoldier = new UnitShieldSoldier();
        unit = unitShieldSoldier.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.ThiefBandit:
        UnitThiefBandit unitThiefBandit = new UnitThiefBandit();
        unit = unitThiefBandit.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.ThiefBomb:
        // ThiefBomb maps to UnitThiefBanditBomb, not to an alchemist class, even though its attack
        // settings come from the alchemist entry.
        UnitThiefBanditBomb unitThiefBanditBomb = new UnitThiefBanditBomb();
        unit = unitThiefBanditBomb.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.BlackKnight:
        UnitBlackKnight unitBlackKnight = new UnitBlackKnight();
        unit = unitBlackKnight.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.LieutenantShear:
        UnitLieutenantShear unitLieutenantShear = new UnitLieutenantShear();
        unit = unitLieutenantShear.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.Barka:
        // Barka's setup receives a unit already fitted with the teleport move and attack skills.
        UnitBarka unitBarka = new UnitBarka();
        unit = unitBarka.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.LordWolf:
        UnitLordWolf unitLordWolf = new UnitLordWolf();
        unit = unitLordWolf.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.LordBarbarian:
        UnitLordBarbarian unitLordBarbarian = new UnitLordBarbarian();
        unit = unitLordBarbarian.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Peasant:
        UnitPeasant unitPeasant = new UnitPeasant();
        unit = unitPeasant.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.PeasantZombie:
        UnitPeasantZombie unitPeasantZombie = new UnitPeasantZombie();
        unit = unitPeasantZombie.setup(unit, level, idType);
      break;

      case BattleConfig.UnitType.Rottweiller:
        UnitRottweiller unitRottweiller = new UnitRottweiller();
        unit = unitRottweiller.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.SkeletonArcher:
        UnitSkeletonArcher unitSkeletonArcher = new UnitSkeletonArcher();
        unit = unitSkeletonArcher.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.SkeletonSoldier:
        UnitSkeletonSoldier unitSkeletonSoldier = new UnitSkeletonSoldier();
        unit = unitSkeletonSoldier.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.SkeletonKing:
        UnitSkeletonKing unitSkeletonKing = new UnitSkeletonKing();
        unit = unitSkeletonKing.setup(unit, level, idType);
      break;
      
      case BattleConfig.UnitType.Vampire:
        // Vampire's setup receives a unit whose UIPoint is already raised to 5.2.
        UnitVampire unitVampire = new UnitVampire();
        unit = unitVampire.setup(unit, level, idType);
      break;
    }
    
    // For any listed type this is the Unit returned by its setup class. For an unlisted type it is
    // the argument unchanged.
    return unit;
  }
}
