/*
 * Runs a hex-grid attack for one battle unit, from picking targets through resolving hits to
 * counterattacks. A TileArea and a HexaFOV centred on the unit's tile decide which tiles can be
 * attacked. A second pair, areaAux and fovAux, is re-centred on other tiles to preview attacks
 * from there. A click resolves targets into the parallel lists targetsUnit and fights, then starts
 * either a melee path (startCac to endCac) or a projectile path (startLaunch to launch). Each path
 * runs fight per target and hands endAttack to the last one. endAttack then walks the targets with
 * the nbUnitCheck cursor, settles guard and counterattacks, and calls end and callbackEndAttack.
 * initSkill must run first, because it creates area, fov and rollOver.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SkillAttack : Skill
{
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	protected HexaBG rollOver;
	/// <summary>
	/// Sets the walkability rule of both areas in initSkill and the answers of isMelee, isRange and
	/// getAttackType; Both counts as melee and as ranged.
	/// </summary>
	public BattleConfig.AttackStatus attackStatus = BattleConfig.AttackStatus.CAC;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public TileArea area;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public TileArea areaAux;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public HexaFOV fov;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public HexaFOV fovAux;
	public TileArea.Algo algoArea = TileArea.Algo.NoDiagonals;
	/// <summary>
	/// A node whose range is less than or equal to getMinRange() is skipped everywhere, so a
	/// minRange of 1 also excludes nodes at range 1.
	/// </summary>
	public int minRange = 0;
	/// <summary>
	/// Base reach; getRange adds the buff bonus, while getNodeAttack reads this raw value.
	/// </summary>
	public int range = 1;
	/// <summary>
	/// Template only: launch copies its type and hitType into a fresh IsoProjectile for every shot.
	/// </summary>
	public IsoProjectile projectile = null;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public HexaBattleUnit fightCharacter;
	/// <summary>
	/// When true, allied units pass every target filter as well as enemies.
	/// </summary>
	public bool friendlyFire = false;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public System.Action callbackEndAttack;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public int damageSup = 0;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public BattleConfig.AttackType attackType;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public List <HexaBattleUnit> targetsUnit = new List <HexaBattleUnit>();
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public List<Fight> fights = new List<Fight>();
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public int nbUnitCheck = 0;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public BattleConfig.DamageType damageType = BattleConfig.DamageType.Normal;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public IsoHit.Type hitType = IsoHit.Type.Simple;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public int nbAttack = 0;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public int nbDead = 0;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public int percentDamages = 100;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool isMissable = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool isDodgeable = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool needAnimationRecul = true;
	/// <summary>
	/// After checking, this holds only the last checked target's result, since each checkEndAttack
	/// overwrites it; resetTargets sets it to false.
	/// </summary>
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool didDamage = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool hasDamageIcon = true;
	/// <summary>
	/// Tile coordinate that launch and startLaunch convert to a view position when a shot has no
	/// target unit.
	/// </summary>
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public Vector3 destAttack;
	/// <summary>
	/// Together with the following can* flags, this gates one on-hit effect each in endFight.
	/// </summary>
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canKnockBack = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canBleeding = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canStun = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canPoison = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canConfuse = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canBlind = true;
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool canCripple = true;
	/// <summary>
	/// Recomputed from scratch in endAttack; it decides whether the target retaliates before this
	/// attack ends.
	/// </summary>
	[System.NonSerializedAttribute]
	[DoNotSerialize]
	public bool counterAttack;
    
	/// <summary>
	/// Restores the serialized defaults, matching the field initialisers.
	/// </summary>
	public SkillAttack()
	{
		attackStatus = BattleConfig.AttackStatus.CAC;
		algoArea = TileArea.Algo.NoDiagonals;
		minRange = 0;
		range = 1;
		projectile = null;
	}
	
	/// <summary>
	/// Copies the attack profile of the unit's own skillAttack. projectile is copied only when this
	/// skill has none, so a projectile already set here is kept.
	/// </summary>
	public virtual void getAttackData()
	{
		attackStatus = character.skillAttack.attackStatus;
		algoArea = character.skillAttack.algoArea;
		minRange = character.skillAttack.minRange;
		range = character.skillAttack.range;
		if (projectile == null && character.skillAttack.projectile != null)
		{
			projectile = character.skillAttack.projectile;
		}
	}
	
	public override void initSkill()
	{
		// Fields are set before base.initSkill so the base sees them.
		targetsUnit = new List <HexaBattleUnit>();
		mustInteractWithBattle = true;
		rollOverTouchColor = new Color(0.77f, 0.02f, 0.02f, 1F);
		base.initSkill();
		
		// area and areaAux get identical settings: CAC walks WalkableCharacterNotObstacle, Range
		// and Both use Both, and any other status keeps the TileArea default.
		area = new TileArea();
		area.algo = this.algoArea;
		area.startTile = character.tileCoord;
		area.areaRange = getRange();
		if (this.attackStatus == BattleConfig.AttackStatus.CAC)
		{
			area.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;
		}
		else if (this.attackStatus == BattleConfig.AttackStatus.Range)
		{
			area.walkable = TileArea.Walkable.Both;
		}	
		else if (this.attackStatus == BattleConfig.AttackStatus.Both)
		{
			area.walkable = TileArea.Walkable.Both;
		}	
		
		areaAux = new TileArea();
		areaAux.algo = this.algoArea;
		areaAux.startTile = character.tileCoord;
		areaAux.areaRange = getRange();
		if (this.attackStatus == BattleConfig.AttackStatus.CAC)
		{
			areaAux.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;
		}
		else if (this.attackStatus == BattleConfig.AttackStatus.Range)
		{
			areaAux.walkable = TileArea.Walkable.Both;
		}	
		else if (this.attackStatus == BattleConfig.AttackStatus.Both)
		{
			areaAux.walkable = TileArea.Walkable.Both;
		}	
		
		// This obstacle mode lasts only until the first refresh, which replaces it with
		// character.skillFOV.getAlgo().
		fov = new HexaFOV();
		fov.character = character;
		fov.currentArea = HexaFOV.AREA.BATTLE;
		fov.obstacle = HexaFOV.OBSTACLE.NotWalkableNotCharacter;
		fov.start = character.tileCoord;
		fov.range = getRange();
		
		fovAux = new HexaFOV();
		fovAux.character = character;
		fovAux.currentArea = HexaFOV.AREA.BATTLE;
		fovAux.obstacle = HexaFOV.OBSTACLE.NotWalkableNotCharacter;
		fovAux.start = character.tileCoord;
		fovAux.range = getRange();
		
		// The highlight is parented under the UI layer and pinned to the socle depth through
		// overrideZPos.
		GameObject g = (GameObject)GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG);
		rollOver = g.GetComponent<HexaBG>();
		g.transform.parent = Singleton<UILayer>.Instance.transform;
		rollOver.initSprite();
		rollOver.setType (HexaBG.Type.RollOverAttack);
		rollOver.overrideZPos = BattleConfig.zSocle;
		
		if (projectile != null)
		{
			projectile.initProjectile();
		}
	}
	
	/// <summary>
	/// Recomputes area and fov for the spawn tile; unlike focus and refreshArea, it does not reset
	/// area first.
	/// </summary>
	public override void initSpawn()
	{
		base.initSpawn();
		area.startTile = character.tileCoord;
		area.areaRange = getRange();
		area.refresh();
		
		fov.obstacle = character.skillFOV.getAlgo();
		fov.start = character.tileCoord;
		fov.range = getRange();
		getFOV(fov);
	}
	
	public override void beginTurn()
	{
		nbAttack = 0;
		base.beginTurn();
	}
	
	/// <summary>
	/// Re-centres on the tile the unit ended its turn on, so that the next query sees its new
	/// position, then hides the highlight.
	/// </summary>
	public override void endTurn()
	{
		area.startTile = character.tileCoord;
		area.areaRange = getRange();
		area.refresh();
		
		fov.obstacle = character.skillFOV.getAlgo();
		fov.start = character.tileCoord;
		fov.range = getRange();
		getFOV(fov);
	
		hideHighLight();
	}
	
	/// <summary>
	/// Base checks come first; the ammo check follows.
	/// </summary>
	public override bool checkUse()
	{
		if (!base.checkUse())
		{
			return false;
		}
		
		if (!hasAmmo())
		{
			return false;
		}

		return true;
	}
	
	public bool hasAmmo()
	{
		return true;
	}
	
	/// <summary>
	/// getTargets returns null when nothing is attackable, so a non-null result means at least one
	/// target exists from the current tile.
	/// </summary>
	public override bool isUsefull()
	{
		if (!base.isUsefull())
		{
			return false;
		}		
		
		if (getTargets(character.tileCoord) != null)
		{
			return true;
		}
		return false;
	}
  
    /// <summary>
    /// Rebuilds area and reports whether any living, targetable, non-allied unit (or ally under
    /// friendlyFire) lies beyond min range. Unlike getTargets, it applies no line-of-sight or
    /// team-FOV filter, and it scans every tile instead of stopping at the first hit.
    /// </summary>
    public virtual bool hasTarget()
    {
		this.area.reset();
		this.area.startTile = character.tileCoord;
		this.area.areaRange = getRange();
		this.area.refresh();
		bool res = false;
		foreach (TileAreaNode n in this.area.allowedTiles)
		{
			if (n.range <= getMinRange())
			{
				continue;
			}
  
			HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(n.position);
            if (target == null || (character.team.isAlly(target.team) && !friendlyFire))
            {
                continue;
            }
            if (!target.isTargetable())
            {
                continue;
            }
			res = true;
		}
        return res;
    }
	
	/// <summary>
	/// area is reset before base.focus, so a refused focus still leaves the area empty; on success,
	/// area and fov are rebuilt from the current tile.
	/// </summary>
	public override bool focus()
	{
		area.reset();
		if (!base.focus())
		{
			return false;
		}
		
		area.startTile = character.tileCoord;
		area.areaRange = getRange();
		area.refresh();
		
		fov.obstacle = this.character.skillFOV.getAlgo();
		fov.start = character.tileCoord;
		fov.range = getRange();
		getFOV(fov);
		
		return true;
	}
	
	/// <summary>
	/// Same rebuild as focus, without the base focus checks.
	/// </summary>
	public void refreshArea()
	{
		area.reset();
		area.startTile = character.tileCoord;
		area.areaRange = getRange();
		area.refresh();
		
		fov.obstacle = this.character.skillFOV.getAlgo();
		fov.start = character.tileCoord;
		fov.range = getRange();
		getFOV(fov);
	}

    /// <summary>
    /// Override point for how a FOV object is computed; every refresh here passes through it.
    /// </summary>
    public virtual void getFOV(HexaFOV fov_)
    {
		fov_.getFOV();
    }
	
	public override void getNotification()
	{
		UINotification.add(TextManager.GetText("skill_info_choose_target"), -1);
	}
	
	public override void unfocus()
	{
		base.unfocus();
		hideUI();
	}
	
	/// <summary>
	/// While a SkillPotion is the active skill in UnitSkillSelected, attack updates are refused. A
	/// plain attack (isSkill false) needs the unit focused; a skill must itself be the active skill
	/// in UnitSkillSelected.
	/// </summary>
	public override bool checkUpdate(Vector3 dest)
	{
		if (!base.checkUpdate(dest))
		{
			return false;
		}
		
		if (BattleState.Instance.currentState == BattleState.State.UnitSkillSelected && SkillManager.Instance.activeSkill is SkillPotion)
		{
			return false;
		}
		
		if (!isSkill)
		{
			if (!BattleState.Instance.unitIsFocus())
			{
				return false;
			}
		}
		else
		{
			if (BattleState.Instance.currentState != BattleState.State.UnitSkillSelected)
			{
				return false;
			}
			
			if (SkillManager.Instance.activeSkill != this)
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// A hover tile is valid only when it holds an attackable target; this uses isAllowedAttack
	/// with the enemy check.
	/// </summary>
	public override bool isAllowedUpdate(Vector3 dest)
	{
		if (isAllowedAttack(dest))
		{
			return true;
		}
		return false;
	}
	
	public override void showRollOver(Vector3 tile)
	{
		HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(tile);
		
		// The move rollover is hidden first so that only the attack highlight remains.
		character.skillMove.hideRollOver();
		highlightTarget(tile);
		
		// Lists the units that would get an opportunity attack if the attacker struck the hovered
		// unit. Each is marked with an exclamation, and a bump arrow uses the direction from that
		// unit's tile to the attacker's.
		CheckOpportunity check = new CheckOpportunity(character.tileCoord);
		check.character = character;
		List <HexaBattleUnit> targetsOpportunity = check.getUnitsOpportunityAttack(UnitsManager.getCharacterAtTileNotDead(tile));
		Singleton<UnitsManager>.Instance.showExclamation(targetsOpportunity);
		foreach (HexaBattleUnit targetOpp in targetsOpportunity)
		{
			targetOpp.uiSocle.startBumpArrow(TileUtils.getDirection(targetOpp.tileCoord, character.tileCoord));
		}
				
		// Hit chances are cleared on every living unit, then shown only for a hovered hostile
		// unit, or an ally under friendlyFire.
		foreach (HexaBattleUnit unit in UnitsManager.getCharactersNotDead())
		{
			unit.uiUnit.hidePercentTouch();
		}
		
		if (target != null)
		{
          	if (!character.team.isAlly(target.team) || friendlyFire)
          	{
          		refreshUItarget(target, character.tileCoord, HexaUIUnitSocle.Style.Attackable, true);
			}
		}
		
		base.showRollOver(tile);
	}
	
	/// <summary>
	/// Does nothing when the unit's team has no control and the unit is invisible; otherwise it
	/// moves the blinking highlight onto the tile.
	/// </summary>
	public void highlightTarget(Vector3 tile)
	{
		if (!this.character.team.hasControl && BuffManager.Instance.isInvisible(character))
		{
			return;
		}
		rollOver.show();
		rollOver.startBlink();
		rollOver.teleport(tile); 
	}
	
	public void hideHighLight()
	{
		rollOver.stopBlink();
		rollOver.hide();
	}
	
	/// <summary>
	/// Also clears activeTile, the hit-chance labels and the exclamations before the base hide.
	/// </summary>
	public override void hideRollOver()
	{
		rollOver.stopBlink();
		rollOver.hide();
		activeTile = Vector3.zero;
		foreach (HexaBattleUnit unit in UnitsManager.getCharactersNotDead())
		{
			unit.uiUnit.hidePercentTouch();
		}
		Singleton<UnitsManager>.Instance.hideExclamation();
		base.hideRollOver();
	}
	
	/// <summary>
	/// Returns true only when a living, targetable hostile unit (or ally under friendlyFire) is on
	/// dest; launchSkill can still do nothing if use() fails.
	/// </summary>
	public override bool onClick(Vector3 dest)
	{
		HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(dest);
		if (target != null)
		{
          	if (!character.team.isAlly(target.team) || friendlyFire)
          	{
            	if (!target.isTargetable())
            	{
                	return false;
            	}
				launchSkill(dest);
            	return true;
          	}
		}
		return false;
	}
	
	/// <summary>
	/// Targets are cleared before resolving, and destAttack is set after resolving; startAttack
	/// reads both, and the rollover is hidden only afterwards.
	/// </summary>
	public void launchSkill(Vector3 dest)
	{
		if (use())
		{
			resetTargets();
			List <HexaBattleUnit> targets = getTargetsUnit(dest);
			foreach (HexaBattleUnit target in targets)
			{
             	addTarget(target);
			}
           	destAttack = dest;
            startAttack();
            hideRollOver();
		}
	}
	
	/// <summary>
	/// Resolves targets as seen from the unit's current tile.
	/// </summary>
	public virtual List <HexaBattleUnit> getTargetsUnit(Vector3 pos)
	{
		return getTargetsUnit(character.tileCoord, pos);
	}
	
	/// <summary>
	/// Returns at most one unit here: the living unit on pos, if it is hostile (or friendlyFire is
	/// on) and targetable. startPos is not used in this version.
	/// </summary>
	public virtual List <HexaBattleUnit> getTargetsUnit(Vector3 startPos, Vector3 pos)
	{
		List <HexaBattleUnit> lTargets = new List <HexaBattleUnit>();
		HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(pos);
		if (target != null)
		{
          	if (!character.team.isAlly(target.team) || friendlyFire)
          	{
            	if (target.isTargetable())
            	{
					lTargets.Add(target);
				}
			}
		}
		return lTargets;
	}
	
	/// <summary>
	/// Clears all per-attack state, including the check cursor and the kill count, so that a new
	/// attack starts from index 0.
	/// </summary>
	public void resetTargets()
	{
		targetsUnit = new List <HexaBattleUnit>();
		fights = new List<Fight>();
		nbUnitCheck = 0;
		didDamage = false;
		damageType = BattleConfig.DamageType.Normal;
		nbDead = 0;
		destAttack = Vector3.zero;
	}
	
	/// <summary>
	/// The null placeholder keeps fights aligned with targetsUnit until fight(index) fills it.
	/// </summary>
	public void addTarget(HexaBattleUnit destCharacter)
	{
		targetsUnit.Add(destCharacter);
		fights.Add(null);
	}
  
    public bool isMelee()
    {
        if (this.attackStatus == BattleConfig.AttackStatus.CAC || this.attackStatus == BattleConfig.AttackStatus.Both)
        {
            return true;
        }
        return false;
    }
    
    public bool isRange()
    {
        if (this.attackStatus == BattleConfig.AttackStatus.Range || this.attackStatus == BattleConfig.AttackStatus.Both)
        {
            return true;
        }
        return false;
    }
	
	public virtual Item getItemAmmo()
	{
		return null;
	}

	public virtual int getAmmo()
	{
		return 1;
	}

	public bool isAttackMelee()
	{
		return isAttackMelee(attackType);
	}
	
	/// <summary>
	/// Any type not listed, such as Range, sends startAttack down the projectile path.
	/// </summary>
	public static bool isAttackMelee( BattleConfig.AttackType atkType)
	{
		if (atkType == BattleConfig.AttackType.CAC || atkType == BattleConfig.AttackType.Riposte 
			|| atkType == BattleConfig.AttackType.Guard || atkType == BattleConfig.AttackType.Opportunity || atkType == BattleConfig.AttackType.ConfuseMelee
			|| atkType == BattleConfig.AttackType.NoRiposte
			|| atkType == BattleConfig.AttackType.MeleeNoOpportunity || atkType == BattleConfig.AttackType.MeleeNoOpportunityNoRiposte)
		{
			return true;
		}
		return false;
	}
	
	public virtual BattleConfig.AttackType getAttackType(HexaBattleUnit target)
	{
		return getAttackType(target, character.tileCoord);
	}
	
	/// <summary>
	/// CAC and Range map directly. For Both, the result depends on adjacency between tile and the
	/// target: a target next to tile gives CAC, and one two tiles away gives Range.
	/// </summary>
	public virtual BattleConfig.AttackType getAttackType(HexaBattleUnit target, Vector3 tile)
	{
		if (this.attackStatus == BattleConfig.AttackStatus.CAC)
		{
			return BattleConfig.AttackType.CAC;
		}
		else if (attackStatus == BattleConfig.AttackStatus.Range)
		{
			return BattleConfig.AttackType.Range;
		}
		else
		{
			if (TileUtils.tileIsNextTo(tile, target.tileCoord))
			{
				return BattleConfig.AttackType.CAC;
			}
			return BattleConfig.AttackType.Range; 
		}
	}
	
	/// <summary>
	/// Adds the unit's range buff to the base range; for example, range 3 with a bonus of 1 gives
	/// 4.
	/// </summary>
	public virtual int getRange()
	{
		int bonusRange = BuffManager.Instance.getBuffRangeAttack(character); 
		int range = this.range + bonusRange;
		return range;
	}
	
	public virtual int getMinRange()
	{
		return this.minRange;
	}
	
    /// <summary>
    /// The skill description and notification appear only in UnitFocusAttack when checkNotif
    /// passes; showUI runs in every case.
    /// </summary>
    public override void start()
    {
		base.start();
        if (BattleState.Instance.currentState == BattleState.State.UnitFocusAttack && checkNotif())
        {
			BattleUI.Instance.descriptionSkillItem.refreshSkill(this);
			BattleUI.Instance.descriptionSkillItem.refreshWeapon(character.units.itemWeapon);
			showNotif();
		}
		showUI();
    }
	
	/// <summary>
	/// Appends the resolved targets to whatever the lists already hold and leaves destAttack
	/// unchanged; it returns true whatever use() returned.
	/// </summary>
	public virtual bool use(Vector3 targetPos)
	{
		use();
		List <HexaBattleUnit> targets = getTargetsUnit(targetPos);
		foreach (HexaBattleUnit target in targets)
		{
           	addTarget(target);
		}
		startAttack();
		return true;
	}
	
    /// <summary>
    /// After the base checks, arms the default end of attack: a move to UnitEndAttacking with a 0.3
    /// delay.
    /// </summary>
    public override bool use()
    {
        if (!base.use())
        {
            return false;
        }
		
		this.callbackEndAttack = delegate 
		{
			BattleState.Instance.changeState(BattleState.State.UnitEndAttacking, 0.3F);
		};
		
		Singleton<UnitsManager>.Instance.hideExclamation();
		
        return true;
    }
    
    /// <summary>
    /// A free-attack buff is consumed in place of nbPACost, so only one of the two costs applies.
    /// </summary>
    public override void applyCost()
    {
		if (BuffManager.Instance.hasFreeAtk(character))
		{
			BuffManager.Instance.useFreeAtk(character);
			return;
		}
		
        character.battlePACurrent -= nbPACost;
    }
	
	public virtual bool useAmmo()
	{
		return false;
	}
	
	public override bool gainXP()
	{
		return false;
	}
	
	public virtual void startVigilance()
	{
	}
	
	/// <summary>
	/// With no targets the shot goes down the Range path toward destAttack; otherwise only the
	/// first target decides the attack type for all targets.
	/// </summary>
	public virtual void startAttack()
    {
		if (isSkill)
		{
			new HexaFX(HexaFX.Type.Power, character.transform.position, character.characterSprite);
		}
		
		if (targetsUnit.Count == 0)
		{
			startAttack(BattleConfig.AttackType.Range);
			return;
		}
        HexaBattleUnit firstTarget = targetsUnit[0];
        BattleConfig.AttackType atkType = getAttackType(firstTarget);
        startAttack(atkType);
    }
	
	/// <summary>
	/// The state change and every target's beginFight happen before the branch. Ammo is taken only
	/// when useAmmo is true, the team has control, and an item exists.
	/// </summary>
	public virtual void startAttack(BattleConfig.AttackType atkType)
	{
        BattleState.Instance.changeState(BattleState.State.UnitAttacking);
      
		foreach (HexaBattleUnit target in targetsUnit)
		{
			target.beginFight();
		}
		
		attackType = atkType;
		
		if (this.isAttackMelee())
        {
           	startCac();
		}
		else
        {
			if (useAmmo())
			{
				if (this.character.team.hasControl)
				{
					Item itemAmmo = getItemAmmo();
					if (itemAmmo != null)
					{
						itemAmmo.take(1);
					}
				}
			}
           	startLaunch();
        }
	}
	
	/// <summary>
	/// Needs at least one target, since only targetsUnit[0] is checked for opportunity and used in
	/// the animation. If the unit fails checkAttack after the opportunity step, afterAttack runs
	/// instead of the swing.
	/// </summary>
	public virtual void startCac()
	{
		HexaBattleUnit firstTarget = targetsUnit[0];
		CheckOpportunity check = new CheckOpportunity(character.tileCoord);
		check.character = character;
		check.callback = delegate {
			if (character.checkAttack())
			{
				// endCac runs when the animation reaches the hit trigger.
				Dictionary <string, System.Action> calls = new Dictionary<string, System.Action>();
				calls.Add(HexaConfig.animationTriggerAttackHit, endCac);
				character.attack(this, firstTarget, calls);
			}
			else 
			{
				afterAttack();
			}
		};
		check.checkAttack(firstTarget, attackType);	
	}
	
	public virtual bool needHit()
	{
		return true;
	}

	/// <summary>
	/// All targets are struck on the same trigger. Only the last index receives endAttack; for
	/// example, with three targets, index 2 gets it. local_index copies the counter so each call
	/// receives its own index.
	/// </summary>
	public virtual void endCac()
	{
		int increment = 0;
		foreach (HexaBattleUnit target in targetsUnit)
		{
				System.Action finalCallback = null;
				if (increment == targetsUnit.Count - 1)
				{
					finalCallback = endAttack;
				}

				int local_index = increment;
				if (needHit())
				{
					new IsoHit(this.hitType, target.getHitPoint(), delegate {});
				}
			
				fight(local_index, finalCallback);

				target.onHurt(character);	
				increment++;
		}
	}
	
	/// <summary>
	/// For a unit its team does not control and that is visible, the camera stops following and
	/// moves to the midpoint between the attacker and the first target, or destAttack when there is
	/// none. launch's per-target callback restores following.
	/// </summary>
	public void startLaunch()
	{
		if (!character.team.hasControl && character.isVisible)
		{
			Vector3 posCam = Vector3.zero;
			if (targetsUnit.Count != 0)
			{
				posCam = Vector3.Lerp(character.transform.position, targetsUnit[0].transform.position, 0.5F);
			}
			else
			{
				Vector3 posTest2 = HexaTransform.tileToViewPort(destAttack) + Singleton<BattleData>.Instance.offsetMapPosition;
				posCam = Vector3.Lerp(character.transform.position, posTest2, 0.5F);
			}
			
			WorldCamera.GetInstance().overideFollow = true;
			WorldCamera.GetInstance().moveTo(posCam);
		}
		
		CheckOpportunity check = new CheckOpportunity(character.tileCoord);
		check.character = character;
		check.callback = delegate {
			if (character.checkAttack())
			{
				Dictionary <string, System.Action> calls = new Dictionary<string, System.Action>();
				if (targetsUnit.Count == 0)
				{
					calls.Add(HexaConfig.animationTriggerAttackHit, launch);
					character.attack(this, destAttack, calls);
				}
				else 
				{
					HexaBattleUnit firstTarget = targetsUnit[0];
					calls = new Dictionary<string, System.Action>();
					calls.Add(HexaConfig.animationTriggerAttackHit, launch);
					character.attack(this, firstTarget, calls);
				}	
			}
			else 
			{
				afterAttack();
			}
		};
		// No target is given, so the opportunity check runs only from the attacker's tile.
		check.checkAttack(null, attackType);	
	}
	
	/// <summary>
	/// With no targets, a single projectile flies to destAttack, and only endLaunch runs on
	/// arrival. With targets, one projectile per target runs endLaunch, onHurt and fight on impact,
	/// and the last target's fight ends with endAttack.
	/// </summary>
	public virtual void launch()
	{
		if (targetsUnit.Count == 0)
		{
			IsoProjectile p = new IsoProjectile();
			p.type = projectile.type;
			p.hitType = projectile.hitType;
			p.initProjectile();
			
			Vector3 posTest = HexaTransform.tileToViewPort(destAttack) + Singleton<BattleData>.Instance.offsetMapPosition;
			p.launch(character.getLaunchPoint(), posTest, posTest, delegate {
				endLaunch();
			});
		}
		int increment = 0;
		foreach (HexaBattleUnit target in targetsUnit)
		{
			System.Action finalCallback = null;
			if (increment == targetsUnit.Count - 1)
			{
				finalCallback = endAttack;
			}

			int local_index = increment;
			IsoProjectile p = new IsoProjectile();
			p.type = projectile.type;
			p.hitType = projectile.hitType;
			p.initProjectile();
			p.launch(character.getLaunchPoint(), target.getImpactPoint(), target.getHitPoint(), delegate {
				endLaunch();
				target.onHurt(character);
				fight(local_index, delegate {
					if (finalCallback != null)
					{
						finalCallback();
					}
					WorldCamera.GetInstance().overideFollow = false;
				});
			});
			increment++;
		}
	}

	public virtual StringDamage calculDamage()
	{
		return calculDamage(this.percentDamages);
	}
	
	/// <summary>
	/// One target-less Fight is computed twice, for armor and then for life; minDamage and
	/// maxDamage are read after the life pass.
	/// </summary>
	public virtual StringDamage calculDamage(int percent)
	{
		StringDamage sd = new StringDamage();
		Fight fight = new Fight(this.character, null);
		fight.overrideTarget = BattleConfig.DamageTarget.Armor;
		fight.percentDamage = percent ;
		fight.nbDamageBrut = this.damageSup;
		sd.armor = fight.calculDamages();
		
		fight.overrideTarget = BattleConfig.DamageTarget.Life;
		fight.percentDamage = percent;
		fight.nbDamageBrut = this.damageSup;
		sd.life = fight.calculDamages();
		
		sd.minDamage = fight.damage.minDamage;
		sd.maxDamage = fight.damage.maxDamage;
		
		return sd;
	}
	
	/// <summary>
	/// Returns an empty result when hasDamageIcon is off; otherwise it scales by percentDamages.
	/// </summary>
	public virtual StringDamage calculDamageIcon()
	{
		if (!hasDamageIcon)
		{
			return new StringDamage();
		}
		return calculDamageIcon(this.percentDamages);
	}
	
	public virtual StringDamage calculDamageIcon(int percent)
	{
		if (!hasDamageIcon)
		{
			return new StringDamage();
		}
		return calculDamage(percent);
	}
	
	/// <summary>
	/// Estimate without a Fight. For example, strength 10, modifier 2, global modifier 0 and 50
	/// percent give RoundToInt(6) = 6, plus damageSup; any result below 1 is raised to 1.
	/// </summary>
	public virtual StringDamage calculDamageIcon(Unit unit)
	{
		if (!hasDamageIcon)
		{
			return new StringDamage();
		}
		StringDamage sd = new StringDamage();
		sd.life = Mathf.RoundToInt((unit.strength + unit.getStrengthModifier() + WorldTime.GetInstance().getGlobalStrengthModifier()) * (this.percentDamages / 100F));
		sd.life += damageSup;
		if (sd.life < 1)
		{
			sd.life = 1;
		}
		return sd;
	}
	
    /// <summary>
    /// Preview Fight for hit-chance display; calculDamages is not run here. The parameter shadows
    /// the targetsUnit field.
    /// </summary>
    public virtual Fight getPercentTouch(HexaBattleUnit targetsUnit, BattleConfig.AttackType atkType)
    {
        Fight f = new Fight(this.character, targetsUnit);
		f.attackType = atkType;
		f.isMissable = isMissable;
		f.isDodgeable = isDodgeable;

		return f;
    }
  	
  	/// <summary>
  	/// Replaces the null placeholder at index with a real Fight for that target.
  	/// </summary>
  	public virtual void fight(int index, System.Action callback)
  	{
		fights[index] = new Fight(this.character, targetsUnit[index]);
		fights[index].attackType = this.attackType;
		beginFight(index, callback);
  	}
  	
  	/// <summary>
  	/// Copies this skill's damage and miss/dodge settings into the Fight before computing it, then
  	/// forwards to endFight.
  	/// </summary>
  	public virtual void beginFight(int index, System.Action callback)
  	{
		fights[index].percentDamage = this.percentDamages;
		fights[index].nbDamageBrut = this.damageSup;
		fights[index].isMissable = this.isMissable;
		fights[index].isDodgeable = this.isDodgeable;
		fights[index].calculDamages();
		
		endFight(index, callback);
  	}
  
	/// <summary>
	/// Hands the Fight and callback to FightManager, then applies on-hit effects. Every effect
	/// requires didDamage, so misses and dodges apply none.
	/// </summary>
	public virtual void endFight(int index, System.Action callback)
	{
		FightManager.Instance.fight(fights[index], callback);
		
		Fight fight = fights[index];
		
		if (fight.didDamage)
		{
			AudioEmitter.Get(character.gameObject).stopAllSound();
			character.soundHit.play(character.gameObject);
		}
		
		if (!fight.didDamage)
		{
			return;
		}
		
		//recul
		if (canKnockBack && BuffManager.Instance.getBuffAttackKnockBack(character))
		{
			if (this.attackType == BattleConfig.AttackType.CAC || this.attackType == BattleConfig.AttackType.Range)
			{
				if (!BuffManager.Instance.immuneKnockBack(fight.target))
				{
					KnockBack knockback = new KnockBack(fight.target, TileUtils.getDirection(this.character.tileCoord, fight.target.tileCoord), 1);
					Singleton<FightManager>.Instance.knockBack(knockback);
				}
			}
		}
		
		//BuffBleeding
		if (canBleeding && BuffManager.Instance.getPercentBleeding(character) > RandomConfig.Range(0, 100))
		{
			BuffBleeding b = BuffBleeding.create(fight.target);
			b.duration = BuffManager.Instance.getDurationBleeding(character);
			BuffManager.Instance.addBuff(fight.target, b);
		}
		
		//BuffBleeding Bear
		if (canBleeding && BuffManager.Instance.getPercentBleedingBear(character) > RandomConfig.Range(0, 100))
		{
			BuffBleedingBear b = BuffBleedingBear.create(fight.target);
			b.duration = BuffManager.Instance.getDurationBleeding(character);
			BuffManager.Instance.addBuff(fight.target, b);
		}
		
		//BuffStun
		if (canStun && BuffManager.Instance.getPercentStun(character) > RandomConfig.Range(0, 100))
		{
			if (BuffManager.Instance.immuneStun(fight.target))
			{
				HexaFX fx = new HexaFX(HexaFX.Type.Texte, fight.target.transform.position);
				fx.changeText(TextManager.GetText("ui_immune"));
			}
			else
			{
				BuffStun b = BuffStun.create(fight.target);
				BuffManager.Instance.addBuff(fight.target, b);
			}
		}
		
		//BuffPoison
		if (canPoison && BuffManager.Instance.getPercentPoison(character) > RandomConfig.Range(0, 100))
		{
			BuffPoison b = BuffPoison.create(fight.target);
			b.duration = BuffManager.Instance.getDurationPoison(character);
			BuffManager.Instance.addBuff(fight.target, b);
		}
		
		//BuffConfuse
		if (canConfuse && BuffManager.Instance.getPercentConfuse(character) > RandomConfig.Range(0, 100))
		{
			BuffConfuse b = BuffConfuse.create(fight.target);
			BuffManager.Instance.addBuff(fight.target, b);
		}
		
		//BuffBlind
		if (canBlind && BuffManager.Instance.getPercentBlind(character) > RandomConfig.Range(0, 100))
		{
			BuffDazzle b = BuffDazzle.create(fight.target);
			BuffManager.Instance.addBuff(fight.target, b);
		}
		
		//BuffCrippling
		if (canCripple && BuffManager.Instance.getPercentCripple(character) > RandomConfig.Range(0, 100))
		{
			BuffCrippling b = BuffCrippling.create(fight.target);
			b.duration = BuffManager.Instance.getDurationCripple(character);
			BuffManager.Instance.addBuff(fight.target, b);
		}
		
		//LifeSteal
		if (BuffManager.Instance.getLifeSteal(character) != 0)
		{
			new HexaFX(HexaFX.Type.Restore, character.transform.position);
			character.heal(BuffManager.Instance.getLifeSteal(character));
		}
		
		//CriticalStun
		if (BuffManager.Instance.criticalStun(character))
		{
			if (fight.damage.type == BattleConfig.DamageType.Critical)
			{
				if (BuffManager.Instance.immuneStun(fight.target))
				{
					HexaFX fx = new HexaFX(HexaFX.Type.Texte, fight.target.transform.position);
					fx.changeText(TextManager.GetText("ui_immune"));
				}
				else
				{
					BuffStun b = BuffStun.create(fight.target);
					BuffManager.Instance.addBuff(fight.target, b);
				}
			}
		}
		
		//LifeStealCritical
		if (BuffManager.Instance.getLifeStealCritical(character) != 0)
		{
			if (fight.damage.type == BattleConfig.DamageType.Critical)
			{
				new HexaFX(HexaFX.Type.Restore, character.transform.position);
				character.heal(BuffManager.Instance.getLifeStealCritical(character));
			}
		}
	}
  	
  	public virtual void endLaunch()
  	{
  	}
  
    /// <summary>
    /// The last fight's callback calls this first. While targets remain unchecked, it delegates to
    /// checkEndAttack, which calls back here, so it loops once per target until nbUnitCheck reaches
    /// Count.
    /// </summary>
    public virtual void endAttack()
    {
		if (nbUnitCheck != targetsUnit.Count)
		{
			checkEndAttack(targetsUnit[nbUnitCheck], fights[nbUnitCheck]);
            return;
		}
		
		//counter attack
		counterAttack = false;
		HexaBattleUnit target = null;
		if (targetsUnit.Count > 0)
		{
			target = targetsUnit[0];
		}
	
		BattleConfig.AttackType counterType = BattleConfig.AttackType.Riposte;
	
		counterAttack = false;
	
		// Decrementing i re-examines slot i when a buff's endAttack returns true, which keeps the
		// loop aligned if that buff left the list.
		for (int i =0 ; i < character.buffs.Count ; i++)
		{
			if (character.buffs[i].endAttack())
			{
				i--;
			}
		}
	
		//Dodge
		if (!didDamage && damageType == BattleConfig.DamageType.Dodge)
		{
			if (this.attackType == BattleConfig.AttackType.CAC || 
				this.attackType == BattleConfig.AttackType.MeleeNoOpportunity)
			{
				counterAttack = true;
			}
		}
		
        // For melee-type attacks, the first living target with a guard buff becomes the
        // counterattacker with Guard type. It also needs permission to attack, a melee skill, and
        // the attacker's tile in its attack area.
        if (attackType == BattleConfig.AttackType.CAC || attackType == BattleConfig.AttackType.ConfuseMelee
			|| attackType == BattleConfig.AttackType.MeleeNoOpportunity)
        {
			foreach (HexaBattleUnit fight in targetsUnit)
			{
				if (fight.isDead)
				{
					continue;
				}
				if (!BuffManager.Instance.isGuard(fight))
				{
					continue;
				}
				if (!BuffManager.Instance.canAttackUnit(fight, character))
				{
					continue;
				}
				if (fight.skillAttack.isMelee() && fight.skillAttack.isAllowedAttack(this.character.tileCoord))
				{
					counterType = BattleConfig.AttackType.Guard;
					target = fight;
					counterAttack = true;
					break;
				}
			}
		}
		
		// counterAttack check
		if (counterAttack && !character.isTargetable())
		{
			counterAttack = false;
		}
		
		if (counterAttack && !TileUtils.tileIsNextTo(character.tileCoord, target.tileCoord))
		{
			counterAttack = false;
		}
		
		if (counterAttack && !target.checkAttack())
		{
			counterAttack = false;
		}
		
		//guard
		if (target != null)
		{
			if (attackType == BattleConfig.AttackType.CAC || attackType == BattleConfig.AttackType.ConfuseMelee || attackType == BattleConfig.AttackType.MeleeNoOpportunity)
			{
 				BuffManager.Instance.guardAttack(target, this.character);
			}
		}
		
		// The defender's end callback is replaced so that, after its counter, this attack runs end
		// and its own callback. The replacement is skipped when the defender is the active unit.
		// The method returns early, so nbAttack, the gainPAs grant and end wait for the counter.
		if (counterAttack && target.skillAttack.isMelee())
		{
			if (target != UnitsManager.Instance.activeUnit)
			{
				target.skillAttack.callbackEndAttack = delegate {
					counterAttack = false;
					end();
          			if (callbackEndAttack != null)
					{
						callbackEndAttack();
          			}
				};
			}
		
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("fight_counterattack", this.character.gameObject);
		
			HexaFX fx = new HexaFX(HexaFX.Type.Texte, target.transform.position, delegate {
				target.skillAttack.resetTargets();
				target.skillAttack.addTarget(this.character);
				target.skillAttack.startAttack(counterType);
			});
			fx.changeText(TextManager.GetText("ui_counteratttack"));
			return;
		}
		
		
		nbAttack++;
       		
        //BuffGainPA
		if (UnitsManager.Instance.playerTeam == TurnManager.Instance.currentTurn)
		{
			if (gainPAwithKill())
			{
				if (authorizeGainPA())
				{
					character.gainPAs(nbDead);
				}
			}
		}
		
		end();
		
        if (callbackEndAttack != null)
		{
			callbackEndAttack();
		}
    }
	
	public virtual bool gainPAwithKill()
	{
		return true;
	}
	
	public virtual bool authorizeGainPA()
	{
		return true;
	}
	
	/// <summary>
	/// Closes the target's fight and reports whether the hit landed, which is false on a miss.
	/// </summary>
	public virtual bool endAttack(HexaBattleUnit targetsUnit, Fight fight)
	{
		targetsUnit.endFight();
		if (fight.damage.isMiss())
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Processes one target. nbUnitCheck is incremented before endAttackEffect so that the
	/// re-entrant endAttack moves on. For example, with two targets, endAttack runs three times:
	/// checks 0 and 1, then the final pass.
	/// </summary>
	public virtual void checkEndAttack(HexaBattleUnit targetsUnit, Fight fight)
	{
		didDamage = endAttack(targetsUnit, fight);
		damageType = fight.damage.type;
		if (targetsUnit.isDead)
		{
			nbDead++;
		}


		nbUnitCheck++;
		
		endAttackEffect(targetsUnit, fight);
	}
	
	/// <summary>
	/// Override point between the per-target check and the next endAttack call.
	/// </summary>
	public virtual void endAttackEffect(HexaBattleUnit targetsUnit, Fight fight)
	{
		endAttack();
	}
	
	/// <summary>
	/// Called when the unit fails checkAttack: a skill is unselected, while a plain attack returns
	/// to UnitFocusMove.
	/// </summary>
	public override void afterAttack()
	{
		if (isSkill)
		{
			SkillManager.Instance.unselectSkill();
        }
		else
		{
          	BattleState.Instance.changeState(BattleState.State.UnitFocusMove);
		}
	}

	/// <summary>
	/// resetTargets runs after hideUI, so per-attack state is clear for the next use.
	/// </summary>
	public override void end()
	{
		base.end();
		hideUI();
		resetTargets();
	}
	
	public override void dead()
	{
		hideHighLight();
	}
	
	/// <summary>
	/// Works only for a unit whose team has control. Tiles holding a target are skipped here
	/// because showTargets marks them. Every other tile beyond min range that is walkable, inside
	/// team FOV and, for ranged skills, in line of sight takes the next pooled marker.
	/// </summary>
	public override bool showUI()
    {
		if (!character.team.hasControl)
		{
			return false;
		}
		
		if (!base.showUI())
		{
			return false;
		}
		
		if (showTargetUI())
		{
			showTargets(character.tileCoord);
		}
		
		int increment = 0;
		foreach (TileAreaNode n in area.allowedTiles)
		{
			if (showTargetUI())
			{
				List <HexaBattleUnit> pTargets = getTargetsUnit(n.position);
				if (pTargets.Count > 0)
				{
					continue;
				}
			}
			if (BattleState.Instance.currentState == BattleState.State.UnitFocusAttack || BattleState.Instance.currentState == BattleState.State.UnitSkillSelected)
			{
				if (n.range > getMinRange())
				{
					if (!canShowUITile(n.position))
					{
						continue;
					}
					if (isRange() && !this.fov.isInFOV(n.position))
					{
						continue;
					}
					Singleton<Library>.Instance.prefabsAttack[increment].setType(getTypeBG());
					Singleton<Library>.Instance.prefabsAttack[increment].teleport(n.position);
					Singleton<Library>.Instance.prefabsAttack[increment].show();

					increment++;
				}
			}
		}  	
		return true;
    }
	
	public virtual bool showTargetUI()
	{
		return true;
	}
	
	/// <summary>
	/// A tile is marked only when walkable and visible to the unit's team.
	/// </summary>
	public virtual bool canShowUITile(Vector3 position)
	{
		if (!TileUtils.isWalkable(position))
		{
			return false;
		}
		if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, position))
		{
			return false;
		}
		return true;
	}
	
	public virtual HexaBG.Type getTypeBG()
	{
		return HexaBG.Type.TargetAttack;
	}
	
	/// <summary>
	/// Marks the union of tiles attackable from every tile of the move area, excluding tiles the
	/// unit could move to. _tiles prevents a tile from taking two markers.
	/// </summary>
	public void showAllTiles()
	{
		List<Vector3> _tiles = new List<Vector3>();
		
		int increment = 0;
		foreach (TileAreaNode n in this.character.skillMove.area.allowedTiles)
		{
			List <TileAreaNode> _nodes = getNodeAttack(n.position);
			foreach (TileAreaNode _n in _nodes)
			{
				if (!TileUtils.isWalkable(_n.position))
				{
					continue;
				}
			
				if (character.skillMove.canMove(_n.position))
				{
					continue;
				}
				if (_tiles.Contains(_n.position))
				{
					continue;
				}
				
				Singleton<Library>.Instance.prefabsAttack[increment].setType(HexaBG.Type.ShowAttack);
				Singleton<Library>.Instance.prefabsAttack[increment].teleport(_n.position);
				Singleton<Library>.Instance.prefabsAttack[increment].show();
				increment++;
				_tiles.Add(_n.position);
			}
		}
	}
	
	public void hideAllTiles()
	{
		for (int _i = 0 ; _i < Singleton<Library>.Instance.prefabsAttack.Length ; _i++)
	   	{
			Singleton<Library>.Instance.prefabsAttack[_i].hide();
		}
	}
	
	/// <summary>
	/// Restores the background of each tile in area, hides every pooled marker, deactivates the
	/// highlight and resets target socles.
	/// </summary>
	public override bool hideUI()
	{
		if (!base.hideUI())
		{
			return false;
		}
		
		foreach (TileAreaNode n in this.area.allowedTiles)
		{
			HexaBG b = Singleton<Library>.Instance.getHexaBgTile(n.position);
			if (b != null)
			{
				b.resetBG();
			}
		}
		
		for (int _i = 0 ; _i < Singleton<Library>.Instance.prefabsAttack.Length ; _i++)
		{
			Singleton<Library>.Instance.prefabsAttack[_i].hide();
		}
		rollOver.gameObject.SetActive(false);
		hideAllTargets();
		return true;
    }
	
	/// <summary>
	/// Re-centres the scratch area and FOV on tile using raw range, without the buff. It keeps
	/// nodes beyond min range that are visible to the team and, for ranged skills, in line of
	/// sight.
	/// </summary>
	public virtual List <TileAreaNode> getNodeAttack(Vector3 tile)
	{
		areaAux.reset();
		areaAux.startTile = tile;
		areaAux.areaRange = range;
		areaAux.refresh();
		
		fovAux.obstacle = character.skillFOV.getAlgo();
		fovAux.start = tile;
		fovAux.range = range;
		getFOV(fovAux);
		
		List <TileAreaNode> nodeAttack = new List <TileAreaNode>();
		foreach (TileAreaNode n in areaAux.allowedTiles)
		{
			if (n.range <= getMinRange())
			{
				continue;
			}
			
			if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, n.position))
			{
				continue;
			}
			if (isRange() && !fovAux.isInFOV(n.position))
			{
				continue;
			}
			nodeAttack.Add(n);
		}
		return nodeAttack;
	}
	
	/// <summary>
	/// Collects the targets attackable from startTile with the same filters as getNodeAttack, but
	/// with getRange(); it returns null, never an empty list, when none exist.
	/// </summary>
	public virtual List <HexaBattleUnit> getTargets(Vector3 startTile)
	{
		areaAux.reset();
		areaAux.startTile = startTile;
		areaAux.areaRange = getRange();
		areaAux.refresh();
		
		fovAux.obstacle = character.skillFOV.getAlgo();
		fovAux.start = startTile;
		fovAux.range = getRange();
		getFOV(fovAux);
		
		List <HexaBattleUnit> targetsPotential = new List <HexaBattleUnit>();
		foreach (TileAreaNode n in areaAux.allowedTiles)
		{
			if (n.range <= getMinRange())
			{
				continue;
			}
			if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, n.position))
			{
				continue;
			}
			List <HexaBattleUnit> pTargets = getTargetsUnit(startTile, n.position);
			if (pTargets.Count == 0)
			{
				continue;
			}
			
			if (isRange() && !fovAux.isInFOV(n.position))
			{
				continue;
			}
			foreach (HexaBattleUnit pTarget in pTargets)
			{
				targetsPotential.Add(pTarget);
			}
		}
		if (targetsPotential.Count == 0)
		{
			return null;
		}
		return targetsPotential;
	}
	
	/// <summary>
	/// Every hostile targetable unit is first shown as Disable; units reachable from startTile are
	/// then upgraded to Attackable.
	/// </summary>
	public virtual void showTargets(Vector3 startTile)
	{
		if (!checkUse())
		{
			return;
		}
		
		areaAux.reset();
		areaAux.startTile = startTile;
		areaAux.areaRange = getRange();
		areaAux.refresh();
		
		fovAux.obstacle = character.skillFOV.getAlgo();
		fovAux.start = startTile;
		fovAux.range = getRange();
		getFOV(fovAux);
		
		foreach (HexaBattleUnit target in UnitsManager.getCharactersNotDead())
		{
            if (character.team.isAlly(target.team) && !friendlyFire)
            {
                continue;
            }
            if (!target.isTargetable())
            {
                continue;
            }
			refreshUItarget(target, startTile, HexaUIUnitSocle.Style.Disable);
		}
		
		foreach (TileAreaNode n in areaAux.allowedTiles)
		{
			if (n.range <= getMinRange())
			{
				continue;
			}
			List <HexaBattleUnit> pTargets = getTargetsUnit(startTile, n.position);
			if (pTargets.Count == 0)
			{
				continue;
			}
			if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, n.position))
			{
				continue;
			}
			if (isRange() && !fovAux.isInFOV(n.position))
			{
				continue;
			}
			foreach (HexaBattleUnit pTarget in pTargets)
			{
				refreshUItarget(pTarget, startTile, HexaUIUnitSocle.Style.Attackable);
			}
		}
	}
	
	public virtual void refreshUItarget(HexaBattleUnit target, Vector3 tile, HexaUIUnitSocle.Style socleStyle)
	{
		refreshUItarget(target, tile, socleStyle, false);
	}
	
	/// <summary>
	/// The hit chance is shown only when requested and the style is Attackable, using the attack
	/// type as seen from tile; a different style hides it.
	/// </summary>
	public virtual void refreshUItarget(HexaBattleUnit target, Vector3 tile, HexaUIUnitSocle.Style socleStyle, bool percentTouch)
	{
		target.uiSocle.display(socleStyle);
		
		if (percentTouch)
		{
			if (socleStyle == HexaUIUnitSocle.Style.Attackable)
			{
				target.uiUnit.showPercentTouch(getPercentTouch(target, getAttackType(target, tile)), calculDamage());
			}
			else
			{
				target.uiUnit.hidePercentTouch();
			}
		}
	}
	
	/// <summary>
	/// Resets the socle, hit chance and team tile of every unit that showTargets could have marked.
	/// </summary>
	public virtual void hideAllTargets()
	{
		foreach (HexaBattleUnit target in UnitsManager.getCharactersNotDead())
		{
			if (character.team.isAlly(target.team) && !friendlyFire)
			{
				continue;
			}
			if (!target.isTargetable())
			{
				continue;
			}
			target.uiSocle.reset(false);
			target.uiUnit.hidePercentTouch();
			target.uiSocle.hideTileTeam();
		}
	}
	
  	public virtual bool isAllowedAttack(Vector3 tile)
  	{
		return isAllowedAttack(tile, true);
  	}
  	
	/// <summary>
	/// The first matching node decides. A tile outside area, at or below min range, hidden from the
	/// team, out of line of sight for ranged skills, or (with checkEnemy) empty of targets is
	/// refused.
	/// </summary>
	public virtual bool isAllowedAttack(Vector3 tile, bool checkEnemy)
	{
		foreach (TileAreaNode n in area.allowedTiles)
		{
			if (n.position == tile)
			{
				if (n.range <= getMinRange())
				{
					return false;
				}
				
				if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, tile))
				{
					return false;
				}
				
				if (isRange() && !fov.isInFOV(tile))
				{
					return false;
				}
				
				if (checkEnemy && getTargetsUnit(n.position).Count == 0)
				{
					return false;
				}
				
				return true;
			}
		}
		return false;
  	}
  	
  	/// <summary>
  	/// The unit's own tile always counts. A melee skill accepts an unwalkable tile only when a
  	/// living unit stands on it, and a ranged skill rejects tiles outside the map limits or out of
  	/// line of sight.
  	/// </summary>
  	public virtual bool inAttackRange(Vector3 tile)
  	{
		if (tile == character.tileCoord)
		{
			return true;
		}
		
		foreach (TileAreaNode n in area.allowedTiles)
		{
			if (n.position == tile)
			{
				if (n.range <= getMinRange())
				{
					return false;
				}
				
				if (isRange() && TileUtils.isOutOfLimit(n.position))
				{
					return false;
				}
				
				if (isMelee() && !TileUtils.isWalkable(n.position))
				{
					HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(n.position);
					if (target == null)
					{
						return false;
					}
				}
				
				if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, tile))
				{
					return false;
				}
				
				if (isRange() && !fov.isInFOV(tile))
				{
					return false;
				}
				
				return true;
			}
		}
		return false;
  	}
}
