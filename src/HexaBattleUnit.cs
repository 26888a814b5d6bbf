/*
 * Models one unit on a hex battle board. It holds the unit's stats, equipment, skills and buffs,
 * and turns battle-state changes, movement, attacks, damage and death into calls on its UI objects
 * (uiUnit, uiSocle), its skill objects and the shared managers (BuffManager, UnitsManager,
 * SkillManager, FightManager). initUnit creates the UI and socle objects, and most other methods
 * then use them without null checks. A turn runs as follows: beginTurn refills PA and starts the
 * skills, setState reacts to each BattleState, and endTurn ticks buffs and clears alreadyPlay.
 * Derived stats add BuffManager bonuses and, for the team with control, a WorldTime modifier to
 * the base fields. refreshBuff keeps the icons under buffContainer in step with the buffs list.
 */
#pragma warning disable 162

using System;
using System.Collections.Generic ;

using Holoville.HOTween ;

using UnityEngine;


/// <summary>
/// Unit.
/// </summary>
public class HexaBattleUnit : HexaBattleCharacter 
{	
	/// <summary>
	/// Records the last kind of action taken this turn. setState sets Move or Attack, and endTurn
	/// resets it to None.
	/// </summary>
	public enum Action
	{
		None,
		Move,
		Attack,
		DefensivePose,
		Skill
	}
	
	/// <summary>
	/// Its setup.guardMod and setup.vigilanceMod flags decide whether skillGuard and skillVigilance
	/// take part in beginTurn, endTurn and focus.
	/// </summary>
	public Unit                                     units ;
	public Team                                     team ;
	public Team.Group                               group ;
	public BattleConfig.UnitType                    type ;
	/// <summary>
	/// Action points. beginTurn refills battlePACurrent to battlePAMax, gainPAs caps gains at
	/// battlePAMax, and the WakeUp button spends one point of the active unit.
	/// </summary>
	public int                                      battlePAMax = 10 ;
	public int                                      battlePACurrent = 10 ;
	/// <summary>
	/// takeDamages clamps lifeCurrent at 0 and heal clamps it at lifeMax. Once the damage UI
	/// finishes with lifeCurrent at 0, dead is called.
	/// </summary>
	public int                                      lifeMax ;
	public int                                      lifeCurrent ;
	/// <summary>
	/// armorCurrent is lowered only by Armor-target damage, after any virtual-armor buffs have
	/// absorbed their share, and it is clamped at 0.
	/// </summary>
	public int                                      armorMax ;
	public int                                      armorCurrent ;
	public int                                      strength ;
	public int                                      nbAttackMax = 1 ;
	/// <summary>
	/// critical, accuracy and dodge are percentages. The get methods below add bonuses to them and
	/// clamp the result to 0..100.
	/// </summary>
	public float                                    critical ;
	public float                                    accuracy = 100 ;
	public float                                    dodge ;
	
	/// <summary>
	/// Stock the last rng of accuracy, to keep the rng behind this value.
	/// </summary>
    [System.Runtime.Serialization.OptionalField]
    public ShuffleBag<int> _rngMiss = null;
    /// <summary>
    /// Lazy accessor. If the backing field is null it calls generateRNG, which rebuilds all three
    /// bags, so reading one null bag also replaces the other two.
    /// </summary>
    public ShuffleBag<int> rngMiss
    {
        get
        {
            if (_rngMiss == null)
            {
                generateRNG();
            }
            return _rngMiss;
        }
        set
        {
            _rngMiss = value;
        }
    }
    /// <summary>
    /// OptionalField lets serialized data that lacks this field still load. The field then stays
    /// null until its getter regenerates the bags.
    /// </summary>
    [System.Runtime.Serialization.OptionalField]
    public ShuffleBag<int> _rngDodge = null;
    public ShuffleBag<int> rngDodge
    {
        get
        {
            if (_rngDodge == null)
            {
                generateRNG();
            }
            return _rngDodge;
        }
        set
        {
            _rngDodge = value;
        }
    }
    [System.Runtime.Serialization.OptionalField]
    public ShuffleBag<int> _rngCritical = null;
    public ShuffleBag<int> rngCritical
    {
        get
        {
            if (_rngCritical == null)
            {
                generateRNG();
            }
            return _rngCritical;
        }
        set
        {
            _rngCritical = value;
        }
    }

    /// <summary>
    /// Fills each bag with the integers 0 to 99, one of each. Each bag is assigned before its loop,
    /// so the Add calls go through a getter that already sees a non-null field and does not call
    /// back into this method.
    /// </summary>
    public void generateRNG()
    {
        this.rngMiss = new ShuffleBag<int>();
		for (int i = 0 ; i < 100 ; i++)
		{
			rngMiss.Add(i) ;
		}

        this.rngDodge = new ShuffleBag<int>();
        for (int i = 0; i < 100; i++)
        {
            rngDodge.Add(i);
        }

        this.rngCritical = new ShuffleBag<int>();
        for (int i = 0; i < 100; i++)
        {
            rngCritical.Add(i);
        }
    }
	
	public int XP ;
	
	public List<Skill>                              skills = new List<Skill>() ;
	public List<Skill>                              specialSkills = new List<Skill>() ;
	
	public Item                                     itemWeapon ;
	public Item                                     itemArmor ;
	public Item                                     itemRing ;
	
	/// <summary>
	/// hasAggro gates aggroTiles and hasBackStab gates backStabTiles. When a flag is off, its
	/// method returns an empty list.
	/// </summary>
	public bool hasAggro = false ;
	public bool hasBackStab = false ;
	
	[NonSerialized]
	public Action                                   lastAction = Action.None ;
	
	public bool                                     isDead = false ;
	/// <summary>
	/// setState sets alreadyPlay at unit or team end of turn, and endTurn clears it. canPlay
	/// refuses while it is set.
	/// </summary>
	public bool                                     alreadyPlay  ;
	/// <summary>
	/// Lets focus show the focus ring only on the first focus after setState(SelectUnit) resets
	/// this flag.
	/// </summary>
	public bool                                     firstFocus = false;
	
	public SkillAttack                              skillAttack ;
	public SkillFOV                                 skillFOV ;
	public SkillChooseDirection                     skillChooseDirection ;
	public SkillGuard                               skillGuard ;
    public SkillVigilance                           skillVigilance ;
    public SkillOpportunity                         skillOpportunity ;
    public Skill                                    skillPassive ;
    public SkillStuff                               skillStuff1 ;
    public SkillStuff                               skillStuff2 ;
    public SkillStuff                               skillStuff3 ;
	public IsoUIUnit                                uiUnit ;
	public HexaUIUnitSocle                          uiSocle ;
	
	/// <summary>
	/// Holds an offset per facing direction. getLaunchPoint indexes it by the current direction, so
	/// a direction with no entry throws KeyNotFoundException.
	/// </summary>
	[NonSerialized]
	public Dictionary<HexaConfig.direction, Vector3>  launchPoint = new Dictionary<HexaConfig.direction, Vector3>() ;
	/// <summary>
	/// impactPoint and hitPoint are offsets from the unit's transform that getImpactPoint and
	/// getHitPoint add to its position.
	/// </summary>
	[NonSerialized]
	public Vector3                                  impactPoint = Vector3.zero ;
	[NonSerialized]
	public Vector3                                  hitPoint = Vector3.zero ;
	public GameObject                               buffContainer ;
	public GameObject                               fxContainer ;
	public Vector3                                  UIPoint = Vector3.zero ;
	/// <summary>
	/// attack saves the sprite's local position here before the recoil tween, and endAttack
	/// restores it.
	/// </summary>
	private Vector3                                 posBeforeAttack ;
	public List<Buff>                               buffs = new List<Buff>() ;
    /// <summary>
    /// beginTurn resets nbAction to 0.
    /// </summary>
    public int          nbAction;
	
    /// <summary>
    /// Gives each instance fresh lists before the base Awake runs. It sets interactive first and,
    /// once base setup is done, faces the unit BottomLeft with a round shadow.
    /// </summary>
    public override void Awake()
    {
		this.skills = new List<Skill>() ;
		this.specialSkills = new List<Skill>() ;
		this.buffs = new List<Buff>() ;
		
        this.lastAction = Action.None ; 
        this.interactive = true;
        base.Awake();
        changeDirection(HexaConfig.direction.BottomLeft);
        shadowStyle = HexaShadow.Style.Round;
    }

    /// <summary>
    /// Builds the unit's overlay UI and socle. The UI prefab is parented under UIUnitLayer and the
    /// socle under UILayer at the unit's tile, and both point back to this unit. The method then
    /// inits their sprites and registers the attack sounds chosen by unit type.
    /// </summary>
    public void initUnit()
	{
		GameObject tempo = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnits) as GameObject ;
		uiUnit = tempo.GetComponent<IsoUIUnit>() ;
		tempo.transform.parent = Singleton<UIUnitLayer>.Instance.transform ;
		
		tempo.transform.localScale = Vector3.one ;
		
		uiUnit.character = this ;

		
		tempo = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsSocle) as GameObject ;
		uiSocle = tempo.GetComponent<HexaUIUnitSocle>() ;
		tempo.transform.parent = Singleton<UILayer>.Instance.transform ;
		
		uiSocle.teleport(tileCoord);
		tempo.transform.localScale = Vector3.one ;
	
		uiSocle.character = this ;
		
		
		uiUnit.initUI();
		initSprite() ;


        checkWeak();
		
		
		
		//sound
		string soundAttack = "";
		
		// Types not listed in the switch keep "attack_sword" as their hit sound. An empty
		// soundAttack means the type has no separate attack sound.
		string soundHitSHeet = "attack_sword";
		switch( type )
		{
		case BattleConfig.UnitType.Alchimiste:
		case BattleConfig.UnitType.BadAlchimiste:
		case BattleConfig.UnitType.ThiefBomb:
			{
				soundHitSHeet = "attack_bomb";	
				soundAttack = "attack_hit_bomb";	
				break;
			}
			
		case BattleConfig.UnitType.CrossBowMan:
		case BattleConfig.UnitType.Archer:
		case BattleConfig.UnitType.BadCrossBowMan:
		case BattleConfig.UnitType.BadArcher:
		case BattleConfig.UnitType.EnemyArcher:
		case BattleConfig.UnitType.CrossBowBandit:
            case BattleConfig.UnitType.SkeletonArcher:
            {
				soundHitSHeet = "attack_bow";	
				soundAttack = "attack_hit_bow";	
				break;
			}
			
			case BattleConfig.UnitType.Assassin:
		case BattleConfig.UnitType.BadAssassin:
        case BattleConfig.UnitType.ThiefBandit:
            {
				soundHitSHeet = "attack_dagger";	
				break;
			}
			
			
		case BattleConfig.UnitType.StandardBearer:
		case BattleConfig.UnitType.BadStandardBearer:
		case BattleConfig.UnitType.LordBarbarian:
		case BattleConfig.UnitType.ShieldSoldier:
		case BattleConfig.UnitType.AxeBarbarian:
		case BattleConfig.UnitType.LeaderBarbarian:
		case BattleConfig.UnitType.ShieldBarbarian:
            case BattleConfig.UnitType.SkeletonSoldier:
            {
				soundHitSHeet = "attack_axe";	
				break;
			}
			
		case BattleConfig.UnitType.Hero:
		case BattleConfig.UnitType.BadHero:
		case BattleConfig.UnitType.BlackKnight:
		case BattleConfig.UnitType.LieutenantShear:
		case BattleConfig.UnitType.Barka:
		case BattleConfig.UnitType.Peasant:
		case BattleConfig.UnitType.PeasantZombie:
            case BattleConfig.UnitType.SkeletonKing:
			{
				soundHitSHeet = "attack_sword";	
				break;
			}
			
		
		case BattleConfig.UnitType.Mage:
		case BattleConfig.UnitType.BadMage:
            case BattleConfig.UnitType.EvilWarlock:
            {
				soundHitSHeet = "attack_tornado";	
				soundAttack = "attack_hit_tornado";	
				break;
			}

		case BattleConfig.UnitType.Paladin:
		case BattleConfig.UnitType.BadPaladin:
		case BattleConfig.UnitType.Captain:
		case BattleConfig.UnitType.EvilDukeBoss:
            case BattleConfig.UnitType.EvilDukeBossStep2:
            {
				soundHitSHeet = "attack_longsword";	
				break;
			}
			
		case BattleConfig.UnitType.Scout:
		case BattleConfig.UnitType.BadScout:
            {
				soundHitSHeet = "attack_boomerang";	
				soundAttack = "attack_hit_boomerang";	
				break;
			}
			
		case BattleConfig.UnitType.SpearMan:
		case BattleConfig.UnitType.BadSpearMan:
            case BattleConfig.UnitType.EnemyHallebardier:
            {
				soundHitSHeet = "attack_spear";	
				break;
			}
			
		case BattleConfig.UnitType.DarkDruid:
		case BattleConfig.UnitType.BadDarkDruid:
		case BattleConfig.UnitType.BadDarkDruidUnlock:
            case BattleConfig.UnitType.Vampire:
            {
				soundHitSHeet = "attack_tornado";	
				soundAttack = "attack_hit_tornado";
				break;
			}
			
		case BattleConfig.UnitType.LordWolf:
		case BattleConfig.UnitType.Wolf:
		case BattleConfig.UnitType.ChiefWolf:
		case BattleConfig.UnitType.BearFemale:
		case BattleConfig.UnitType.BearMale:
		case BattleConfig.UnitType.Dog:
            case BattleConfig.UnitType.Rottweiller:
            {
                soundHitSHeet = "attack_animal";
				break;
			}
			
		}
		
		// Types that set only a hit sheet reuse it as their attack sound. For example, Assassin
		// ends with "attack_dagger" for both.
		if( soundAttack == "" )
		{
			soundAttack = soundHitSHeet;	
		}
		
		
		// Registers an audio emitter on this object and adds both assets, which may be the same
		// name twice. It then caches the attack asset in soundHit for playAnimationSound.
		AudioEmitter.Add( this.gameObject );
		AudioEmitter.Get( this.gameObject ).addAsset( soundHitSHeet );		
		AudioEmitter.Get( this.gameObject ).addAsset( soundAttack );		
        soundHit = AudioEmitter.Get( this.gameObject ).getAsset( soundAttack );
    }
    /// <summary>
    /// Null until initUnit runs. playAnimationSound reads it without a null check.
    /// </summary>
    public AudioAsset   soundHit = null;

    /// <summary>
    /// Passes force=true so the socle color is applied even if it seems unchanged, then re-applies
    /// the current facing.
    /// </summary>
    public void initSpawn()
	{
		resetTileTeam(true) ;
		
		changeDirection(direction);
	}
	
	/// <summary>
	/// An animation sound whose name matches the cached attack asset plays through that asset.
	/// Every other sound goes to the base handler.
	/// </summary>
	protected override void playAnimationSound(string sound)
	{
		if( soundHit.assetName == sound )
		{
			soundHit.play( this.gameObject );
		}
		else
		{
			base.playAnimationSound(sound);
		}
	}
	
	/// <summary>
	/// Adds buffs to base strength, plus the world modifier for the team with control, then applies
	/// the percentage bonus to that sum. Example: 10 base + 2 buff + 1 world = 13. With a 50%
	/// bonus, RoundToInt(6.5) gives 6 (ties round to even), for 19. The result is never below 1.
	/// </summary>
	public int getStrength()
	{
		int strength = this.strength + Singleton<BuffManager>.Instance.getBuffStrength(this) ;
		if (this.team.hasControl)
		{
			strength += WorldTime.GetInstance().getGlobalStrengthModifier();
		}
		
		// ** STRENGTH ** bonus
		float percent = Singleton<BuffManager>.Instance.getBuffPercentDamagesSup(this)/100f ;
		strength += Mathf.RoundToInt(percent * strength) ;
		
		if (strength <= 0)
		{
			strength = 1;
		}
		
		return strength ;
	}
	
	/// <summary>
	/// Base dodge plus buff plus the world modifier for the team with control, clamped to 0..100.
	/// For example, 95 + 10 returns 100.
	/// </summary>
	public float getDodge()
	{
		float dodge = this.dodge + Singleton<BuffManager>.Instance.getBuffDodge(this) ;
		if (this.team.hasControl)
		{
			dodge += WorldTime.GetInstance().getGlobalDodgeModifier();
		}
		
		if (dodge < 0)
		{
			dodge = 0;
		}
		if (dodge > 100)
		{
			dodge = 100;
		}
		
		return dodge ;
	}
	
	/// <summary>
	/// Same scheme as getDodge. Base critical plus buff plus the world modifier for the team with
	/// control, clamped to 0..100.
	/// </summary>
	public float getCritical()
	{
		float critical = this.critical + Singleton<BuffManager>.Instance.getBuffCritical(this) ;
		if (this.team.hasControl)
		{
			critical += WorldTime.GetInstance().getGlobalCriticalModifier();
		}
		
		if (critical < 0)
		{
			critical = 0;
		}
		if (critical > 100)
		{
			critical = 100;
		}
		
		
		return critical ;
	}
	
	/// <summary>
	/// Adds the flat bonuses, then subtracts a distance penalty, then applies the percentage bonus
	/// to the reduced value. Example: 100 accuracy, distance 5, start distance 2, penalty 4 gives
	/// 100 - RoundToInt(12) = 88. A target nearer than the start distance makes the term negative
	/// and raises accuracy. A null target skips the penalty.
	/// </summary>
	public float getAccuracy( HexaBattleUnit target )
	{
		float accuracy = this.accuracy + Singleton<BuffManager>.Instance.getBuffAccuracy(this) ;
		if (this.team.hasControl)
		{
			accuracy += WorldTime.GetInstance().getGlobalAccuracyModifier();
		}
		
		if( target != null )
		{
			accuracy -= Mathf.RoundToInt( (Vector3.Distance(this.transform.position, target.transform.position) - Singleton<BuffManager>.Instance.getBuffAccuracyPenaltyStartDistance(this)) * Singleton<BuffManager>.Instance.getBuffAccuracyPenaltyDistance(this) ) ;
		}
		
		// ** ACCURACY ** bonus
		float percent = Singleton<BuffManager>.Instance.getBuffPercentAccuracySup(this)/100f ;
		accuracy += Mathf.RoundToInt(percent * accuracy) ;
		
		// The no-miss buff overrides every modifier above. The clamp that follows still keeps the
		// value within 0..100.
		if( Singleton<BuffManager>.Instance.hasAttackNoMiss(this) )
		{
			accuracy = 100;	
		}
		
		if (accuracy < 0)
		{
			accuracy = 0;
		}
		if (accuracy > 100)
		{
			accuracy = 100;
		}
		
		return accuracy ;
	}

    /// <summary>
    /// Applies one battle state to this unit. States not handled here leave the unit unchanged.
    /// </summary>
    public void setState( BattleState.State state)
    {
		if( state == BattleState.State.SelectUnit )
		{
			// Selecting a unit re-arms the focus ring for the next focus call.
			this.firstFocus = false ;
		}
        else if( state == BattleState.State.UnitFocusMove )
        {
            unFocus();
            focus(state);
            skillMove.start();

            // Unity calls startAttack by name 0.05 s later, so the method name must stay in step
            // with this string.
            Invoke("startAttack", 0.05f);
        }
        else if (state == BattleState.State.UnitFocusAttack)
        {
            unFocus();
            focus(state);
            skillAttack.start();
        }
        else if (state == BattleState.State.UnitEnemyFocus)
        {
            unFocus();
        }
        else if (state == BattleState.State.UnitMoving)
        {
            unFocus();
            lastAction = Action.Move;

            // The team tile under the unit is hidden while it moves and shown again at
            // UnitEndMoving.
            uiSocle.hideTileTeam();
        }
        else if (state == BattleState.State.UnitEndMoving)
        {
            uiSocle.showTileTeam();
        }
        else if (state == BattleState.State.UnitAttacking)
        {
            unFocus();
            lastAction = Action.Attack;
        }
        else if (state == BattleState.State.UnitEndAttacking)
        {
            afterAttack();
        }
        else if (state == BattleState.State.UnitSkillSelected)
        {
            // SkillManager decides whether choosing a skill should also clear this unit's focus.
            if( Singleton<SkillManager>.Instance.unfocusUnit() )
			{
				unFocus();
			}
        }
        else if (state == BattleState.State.UnitGuard)
        {
            unFocus();
        }
		else if (state == BattleState.State.UnitVigilance)
        {
            unFocus();
        }
		else if (state == BattleState.State.ChooseDirection)
        {
            unFocus();
        }
		else if (state == BattleState.State.UnitEndTurn ||
		         state == BattleState.State.TeamEndTurn )
		{
			// Both unit and team end of turn close the move and attack skills, mark the unit as
			// played and grey out its socle. endTurn clears the mark.
			skillMove.end();
			skillAttack.end();
			unFocus();
			alreadyPlay = true ;
			
			uiSocle.changeTileTeam(HexaUIUnitSocle.SocleType.Grey) ;
		}
    }
	
	public void startAttack()
	{
		skillAttack.start();
	}
	
	/// <summary>
	/// A unit cannot move while dead, sleeping, stunned or immobile. Unlike checkAttack, this also
	/// checks the immobile buff.
	/// </summary>
	public override bool checkMove()
	{
		if (isDead)
		{
			return false;
		}
		if (Singleton<BuffManager>.Instance.isSleeping(this) || Singleton<BuffManager>.Instance.isStun(this) )
        {
            return false;
        }
		if( Singleton<BuffManager>.Instance.isImmobile(this) )
		{
			return false;	
		}
		
		return true;
	}

    /// <summary>
    /// A move also needs the move skill to report that it can be used.
    /// </summary>
    public bool canMove()
    {
        if ( !checkMove() )
        {
            return false;
        }
        
        return skillMove.canUse ;
    }
	
	/// <summary>
	/// Only death, sleep and stun block attacks, so an immobile unit can still attack.
	/// </summary>
	public bool checkAttack()
	{
		if (isDead)
		{
			return false;
		}
		if (Singleton<BuffManager>.Instance.isSleeping(this) || Singleton<BuffManager>.Instance.isStun(this) )
        {
            return false;
        }
		
		return true;
	}

    /// <summary>
    /// An attack also needs the attack skill to report that it can be used.
    /// </summary>
    public bool canAttack()
    {
        if( !checkAttack() )
        {
            return false ;
        }
        
        return skillAttack.canUse;
    }
	
	/// <summary>
	/// Blocks units that are dead, have already played, or are sleeping or stunned. An immobile
	/// unit can still play.
	/// </summary>
	public bool canPlay()
	{
		if (isDead)
		{
			return false;
		}
		if (alreadyPlay) 
		{
			return false;
		}
		if (Singleton<BuffManager>.Instance.isSleeping(this) )
		{
			return false;
		}
		if (Singleton<BuffManager>.Instance.isStun(this) )
		{
			return false;	
		}
				
		return true;
	}
	
	/// <summary>
	/// True when any entry of skills, but not specialSkills, is both usable and useful. An empty
	/// list gives false, and skillLevel is not checked here.
	/// </summary>
	public bool canSkill()
	{
        foreach (Skill skill in this.skills)
        {
            if (skill.canUse)
            {
				if( skill.isUsefull() )
				{
					return true;
				}
            }
        }
        return false;
	}
	
	/// <summary>
	/// Invisible units, and units that BuffManager marks untargetable, cannot be targeted.
	/// </summary>
	public bool isTargetable()
	{
		if( Singleton<BuffManager>.Instance.isInvisible(this) )
		{
			return false;	
		}
		
		if( !Singleton<BuffManager>.Instance.isTargetable(this) )
		{
			return false;	
		}
		
		return true;
	}
	
	
	
	/// <summary>
	/// Passes the base check only while the unit sleeps, which offers its WakeUp button.
	/// </summary>
	public override bool isInteractive()
	{
		if( !base.isInteractive() )
		{
			return false ;	
		}
		
		if (Singleton<BuffManager>.Instance.isSleeping(this) )
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The delegate holds the sleep buff found now. Pressing WakeUp spends one PA of the active
	/// unit, deletes that buff, plays a restore effect and refreshes the battle UI.
	/// </summary>
	public override void fillInteraction()
    {
        Buff buff = Singleton<BuffManager>.Instance.getBuff(this, typeof(BuffSleep));
        if (buff != null)
        {
            interactionConfig.addBtn(HexaTileOptionBtn.TYPE.WakeUp, delegate()
            {
                Singleton<UnitsManager>.Instance.activeUnit.battlePACurrent--;
                Singleton<BuffManager>.Instance.deleteBuff(this, buff);
                
                new HexaFX(HexaFX.Type.Restore, this.transform.position);
                
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
            });
        }
    }

	// MOVE.move
	public override void moveKnockBack(KnockBack _knockBack)
	{
		// The socle tile hidden here is not shown again by endMoveKnockBack, unlike with
		// endMoveForced.
		uiSocle.hideTileTeam() ;
		
		base.moveKnockBack(_knockBack);
	}

    /// <summary>
    /// The team tile is hidden only when the base accepted the forced move.
    /// </summary>
    public override bool moveForced(List<TileAreaNode> path, System.Action callback, float delay)
    {
        if( !base.moveForced(path, callback, delay) )
        {
            return false;
        }
        
        uiSocle.hideTileTeam() ;

        return true;
    }

    /// <summary>
    /// Faces the unit again, forces an arrow refresh, recomputes FOV and the attack area, and only
    /// then lets the base finish the knock-back.
    /// </summary>
    protected override void endMoveKnockBack()
    {
        changeDirection(this.direction);
        
        uiSocle.refreshArrows(true) ;
        
        Singleton<UnitsManager>.Instance.updateFOV(true);
        skillAttack.refreshArea();

        base.endMoveKnockBack();
    }
	
	/// <summary>
	/// Same steps as endMoveKnockBack, and it also shows the team tile again.
	/// </summary>
	protected override void endMoveForced()
    {
        changeDirection(this.direction);
        
        uiSocle.refreshArrows(true) ;
		uiSocle.showTileTeam() ;
        
        Singleton<UnitsManager>.Instance.updateFOV(true);
        skillAttack.refreshArea();

        base.endMoveForced();
	}
	
    /// <summary>
    /// FOV is recomputed at each step of a normal move only. Knock-back steps play the hit
    /// animation instead of the run animation.
    /// </summary>
    protected override void moveStep()
    {
        base.moveStep();
        if ( knockBack == null)
        {
            Singleton<UnitsManager>.Instance.updateFOV(true);
        }

        if (knockBack != null)
        {
            playAnimation(HexaConfig.animationHit, this.direction );
        }
        else
        {
            playAnimation(HexaConfig.animationRun, this.direction);
        }
    }
	
	/// <summary>
	/// Notifies the skill, fight and buff managers, in that order, of the step before the base tile
	/// check.
	/// </summary>
	protected override void checkTile()
    {
		Singleton<SkillManager>.Instance.endMoveStep(this);
		Singleton<FightManager>.Instance.endMoveStep(this);
		Singleton<BuffManager>.Instance.endMoveStep(this);
		
		base.checkTile();
    }
	
	
	
	/// <summary>
	/// The base move finishes first, so the skill and fight managers see the final tile.
	/// </summary>
	protected override void endMove()
    {
        changeDirection(this.direction);
		
		base.endMove();
		
		Singleton<SkillManager>.Instance.endMove(this);
		Singleton<FightManager>.Instance.endMove(this);
	}
	
	// STATES

	public override void teleport( Vector3 dest)
	{
		teleport(dest, true) ;
	}
	/// <summary>
	/// After the base teleport updates tileCoord, this records it as the last move tile with z set
	/// to 0 and tells the managers the move ended. buffState false skips the buff step hook; the
	/// one-argument override passes true.
	/// </summary>
	public void teleport( Vector3 dest, bool buffState)
	{
		base.teleport(dest);
		
		this.lastTileMove = new Vector3( tileCoord.x, tileCoord.y, 0 ) ;
		
		Singleton<SkillManager>.Instance.endMove(this);
		Singleton<FightManager>.Instance.endMove(this);
				
		if (buffState)
		{
			Singleton<BuffManager>.Instance.endMoveStep(this);
		}
	}



	


	// UNITS ACTION



	// **** ATTACK ****
	public void attack(SkillAttack skillAtk, HexaBattleUnit target, Dictionary<string, System.Action> triggersCallback)
	{
		// Attacks the target's tile.
		attack(skillAtk, target.tileCoord, triggersCallback) ;
	}
	
    public void attack(SkillAttack skillAtk, Vector3 tileAttack, Dictionary<string, System.Action> triggersCallback)
	{
		// Turns toward the attacked tile before choosing any animation.
		HexaConfig.direction targetDirection = TileUtils.getDirection(tileCoord, tileAttack) ;
		changeDirection(targetDirection);
		
		// Hides the foreground sprite on this tile during the attack. endAttack shows it again.
		HexaSprite hexaSprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tileCoord);
		if (hexaSprite != null)
		{
			hexaSprite.hideInForegroundBattle();
		}
		
		// For melee skills that need it, saves the sprite position, tweens it back by
		// reculAnimationAttack over 0.5 s, then chains endRecul.
		if( skillAtk.isAttackMelee() && skillAtk.needAnimationRecul )
		{
			// recul
			this.posBeforeAttack = this.characterSprite.transform.localPosition ;
			Vector3 newPos = this.characterSprite.transform.localPosition + BattleConfig.reculAnimationAttack[this.direction] ;

			TweenParms recul = new TweenParms();
			recul.Prop("localPosition", newPos );
			recul.Ease(EaseType.EaseOutSine);
			recul.OnComplete(endRecul);
			
			HOTween.To(this.characterSprite.transform, 0.5f, recul);
		}
		
		// The melee or ranged attack animation runs the trigger callbacks and calls endAttack when
		// it ends.
		if( skillAtk.isAttackMelee() )
		{
			playAnimation(HexaConfig.animationAttackMelee, this.direction, triggersCallback, endAttack);
		}
		else
		{
			playAnimation(HexaConfig.animationAttackRange, this.direction, triggersCallback, endAttack);
		}
	}

	/// <summary>
	/// Lunges forward by straigthAnimationAttack in 0.05 s, then drifts one seventh of that offset
	/// more over 0.7 s, then snaps the sprite's local position to zero.
	/// </summary>
	public void endRecul()
	{
		// attack
		Vector3 newPos = this.characterSprite.transform.localPosition + BattleConfig.straigthAnimationAttack[this.direction] ;

		TweenParms straight = new TweenParms();
		straight.Prop("localPosition", newPos );
		straight.Ease(EaseType.EaseOutSine);
		straight.OnComplete( delegate ()
		                    {
			
				// back
				Vector3 newPos2 = this.characterSprite.transform.localPosition + BattleConfig.straigthAnimationAttack[this.direction]/7 ;
	
				TweenParms straight2 = new TweenParms();
				straight2.Prop("localPosition", newPos2 );
				straight2.Ease(EaseType.Linear);
				straight2.OnComplete( delegate ()
				                    {
					this.characterSprite.transform.localPosition = Vector3.zero ;
				});
			
				HOTween.To(this.characterSprite.transform, 0.7f, straight2);
			
				});
			
		HOTween.To(this.characterSprite.transform, 0.05f, straight);
	}

	/// <summary>
	/// Shows the foreground sprite again. The check uses this unit's skillAttack rather than the
	/// skill passed to attack, and when it passes the method kills all tweens on the sprite and
	/// restores the saved position, cutting short any recoil chain.
	/// </summary>
	public void endAttack()
	{
		HexaSprite hexaSprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tileCoord);
		if (hexaSprite != null)
		{
			hexaSprite.showInForegroundBattle();
		}
		
		if( skillAttack.isAttackMelee() && skillAttack.needAnimationRecul )
		{
			HOTween.Kill(this.characterSprite.transform) ;
			this.characterSprite.transform.localPosition = this.posBeforeAttack ;
		}

		changeDirection(this.direction);
	}
	
	/// <summary>
	/// A dazzle buff lasts only until the end of the next attack.
	/// </summary>
	public void afterAttack()
	{
		if( Singleton<BuffManager>.Instance.isDazzle(this) )
		{
			Singleton<BuffManager>.Instance.deleteBuff(this, typeof(BuffDazzle));
		}
	}
	
	// **** MELEE FIGHT ****
	public void beginFight()
	{
		HexaSprite hexaSprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tileCoord);
		if (hexaSprite != null)
		{
			hexaSprite.hideInForegroundBattle();
		}
	}

	public void endFight()
	{
		HexaSprite hexaSprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tileCoord);
		if (hexaSprite != null)
		{
			hexaSprite.showInForegroundBattle();
		}
	}

	// **** HIT ****
	public void onHit( HexaBattleUnit target )
	{
		target.onHurt(this) ;
	}

	public void onHurt( HexaBattleUnit unit )
	{
		// Plays the hit animation, and endHurt then re-faces the unit so the stand animation
		// resumes.
		playAnimation(HexaConfig.animationHit, this.direction, endHurt);
	}

	public void endHurt()
	{	
		changeDirection(this.direction);
	}

	/// <summary>
	/// The amount shown is what was actually gained. Example: lifeMax 50, lifeCurrent 45, hp 10
	/// gives power 5 and life 50, showing "+5HP". Off the player's FOV the callback runs at once
	/// with no display; otherwise it runs after the display.
	/// </summary>
	public void heal(int hp, System.Action callback = null)
	{	
		int power = hp ;
		if( this.lifeCurrent + hp > this.lifeMax )
		{
			power = this.lifeMax - lifeCurrent ;
			this.lifeCurrent = this.lifeMax ;
		}
		else
		{
			this.lifeCurrent += hp ;
		}
		
		uiUnit.refresh();
		
		if( !Singleton<UnitsManager>.Instance.isInFOVPlayer(tileCoord) )
		{
			if( callback != null )
			{
				callback() ;
			}
			
			return ;
		}
		
		uiUnit.damageUI.displayInfoDamage(string.Empty, "+"+power.ToString()+"HP", IsoUIUnitDamage.TYPE.LIFE, delegate() {
			
			if( callback != null )
			{
				callback() ;
			}
		} ) ;
	}
	
	/// <summary>
	/// Units of a team without control gain nothing, and the callback runs at once. Example: max
	/// 10, current 8, pa 5 gives power 2 and current 10. A gain of 0 skips the effect and the
	/// display.
	/// </summary>
	public void gainPAs(int pa, System.Action callback = null)
	{
		if( !team.hasControl )
		{
			if( callback != null )
			{
				callback() ;
			}
			
			return ;
		}
		
		int power = pa ;
		if( this.battlePACurrent + pa > this.battlePAMax )
		{
			power = this.battlePAMax - battlePACurrent ;
			this.battlePACurrent = this.battlePAMax ;
		}
		else
		{
			this.battlePACurrent += pa ;
		}
		
		if( power == 0 )
		{
			if( callback != null )
			{
				callback() ;
			}
			
			return ;	
		}
		
		// fx
		new HexaFX(HexaFX.Type.Pa, base.transform.position, null);

		
		
		uiUnit.damageUI.displayInfoDamage(string.Empty, "+"+power.ToString()+"PA", IsoUIUnitDamage.TYPE.MISC, delegate() {
			
			if( callback != null )
			{
				callback() ;
			}
		} ) ;
	}
	
	public void takeDamages(Damage damage, System.Action callback)
	{
		takeDamages(damage, true, callback);
	}
	
	/// <summary>
	/// The camera shakes only when shake is requested and the damage is positive.
	/// </summary>
	public void takeDamages(Damage damage, bool shake, System.Action callback)
	{
		if (shake && damage.nb > 0)
		{
			WorldCamera.GetInstance().shake();
		}
		
		if( damage.target == BattleConfig.DamageTarget.Life )
		{
			this.lifeCurrent -= damage.nb ;
			if(lifeCurrent <= 0)
			{								
				this.lifeCurrent = 0 ;
			}
		}
		
		if (damage.target == BattleConfig.DamageTarget.Armor)
		{
			// Virtual-armor buffs absorb first, in list order. Example: buffs with 3 and 5 and
			// damage 6: the first buff is emptied, leaving 3; the second drops to 2, leaving 0. A
			// buff equal to the remaining damage goes to 0 and stops the loop.
			int realDamages = damage.nb;
			
			// check for virtual shield
			if (Singleton<BuffManager>.Instance.getBuffArmorVirtual(this) > 0)
			{
				foreach (Buff buff in Singleton<BuffManager>.Instance.getBuffsArmorVirtual(this))
				{
					if (buff.armorVirtual < realDamages)
					{
						realDamages -= buff.armorVirtual;
						buff.armorVirtual = 0;
					}
					else
					{
						buff.armorVirtual = (buff.armorVirtual) - realDamages;
						realDamages = 0;
						break;
					}
				}
			}
			
			// normal damages
			this.armorCurrent -= realDamages ;
			if(armorCurrent <= 0)
			{								
				this.armorCurrent = 0 ;
			}
		}
				
		// The effects are applied after the damage UI finishes. A unit that survives is checked by
		// checkWeak; a unit at 0 life dies before the caller's callback runs.
		uiUnit.takeDamages( damage,  delegate() {
			
			if( this.lifeCurrent > 0 )
			{
				checkWeak();
			}
			
            if (lifeCurrent <= 0)
            {
                dead();
            }
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void checkWeak()
    {
        if (this.team != Singleton<UnitsManager>.Instance.playerTeam)
        {
            return;
        }
    }
	
	
	// death
	public void dead()
	{
		isDead = true;
		this.moveQueue.Clear();
		
		playAnimation(HexaConfig.animationDead, HexaConfig.direction.None, endDead);
		// Moves the body to the dead-unit depth on z.
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, BattleConfig.zDeadUnit);
		
		uiUnit.hide();
		hideSocle();
		shadow.hide();

		// Both branches set the sprite alpha to 0, so the body stays active but is transparent.
		System.Action hidePerso = delegate()
		{
			if (this.team.hasControl)
			{
				tk2dSprite allySprite = characterSprite.GetComponent<tk2dSprite>();
				allySprite.color = new Color(allySprite.color.r, allySprite.color.g, allySprite.color.b, 0);
			}
			else
			{
				tk2dSprite enemySprite = characterSprite.GetComponent<tk2dSprite>();
				enemySprite.color = new Color(enemySprite.color.r, enemySprite.color.g, enemySprite.color.b, 0);
			}
		} ;
		
		// The death sound and effect play only when the tile is in the player's FOV.
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer(tileCoord))
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_death", this.gameObject);

			new HexaFX(HexaFX.Type.Death, this.transform.position, null);
		}
		hidePerso();
		
		// Shows the background tile under the dead unit.
		HexaBG bg = Singleton<Library>.Instance.getHexaBgTile(tileCoord);
		bg.show();
		
		Singleton<UnitsManager>.Instance.unitDead(this);
		
		skillMove.unitDead();
		skillAttack.unitDead();
		
		Singleton<SkillManager>.Instance.unitDead(this);
		Singleton<FightManager>.Instance.unitDead(this);
		
		// Skills at level 0 are not told of the death, the same rule the turn and focus loops use.
		foreach( Skill skill in skills )
		{
			if( skill.skillLevel == 0 )
			{
				continue;
			}
			
			skill.unitDead() ;
		}
		
		foreach( Skill skill in specialSkills )
		{
			if( skill.skillLevel == 0 )
			{
				continue;
			}
			
			skill.unitDead() ;
		}
		
		// Removes the buff icons only. The buffs list itself is left unchanged.
		deleteAllBuff();
		
		endDead();
	}

	/// <summary>
	/// Tells the move and attack skills the unit is dead, then recomputes FOV without it.
	/// </summary>
	public void endDead()
	{
        skillMove.dead();
        skillAttack.dead();
		
		Singleton<UnitsManager>.Instance.updateFOV();
	}
	


	// turn (two phases)
    public void beginTurn()
    {
		uiSocle.showTileTeam() ;
		this.battlePACurrent = this.battlePAMax ;
		this.nbAction = 0;
        skillMove.beginTurn();
        skillAttack.beginTurn();
		skillChooseDirection.beginTurn();
		if( skillGuard != null && units.setup.guardMod )
		{
			skillGuard.beginTurn();	
		}
		if( skillVigilance != null && units.setup.vigilanceMod )
		{
			skillVigilance.beginTurn();	
		}

        foreach (Skill skill in skills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.beginTurn() ;
        }
        
        foreach (Skill skill in specialSkills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.beginTurn() ;
        }
    }

    public void select()
    {

    }

    /// <summary>
    /// Resets the socle, hides the touch percentage and clears every focus.
    /// </summary>
    public void unSelect()
    {
        uiSocle.reset();

        uiUnit.hidePercentTouch() ;
		
        unFocus() ;
    }

    /// <summary>
    /// Restores the team color, closes every skill as beginTurn opened it, ticks buffs, then lets
    /// the unit play again next turn.
    /// </summary>
    public void endTurn()
    {
        resetTileTeam();
        
        uiSocle.reset();
        uiUnit.hidePercentTouch() ;
		
        skillMove.endTurn();
        skillAttack.endTurn();
        skillChooseDirection.endTurn();
		if( skillGuard != null && units.setup.guardMod )
		{
			skillGuard.endTurn();	
		}
		if( skillVigilance != null && units.setup.vigilanceMod )
		{
			skillVigilance.endTurn();	
		}
        

        foreach (Skill skill in skills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.endTurn() ;
        }
        
        foreach (Skill skill in specialSkills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.endTurn() ;
        }
        
        //update buffs
		for( int i = 0 ; i < buffs.Count; i++)
		{
			Buff previous = buffs[i] ;
			buffs[i].endTurn() ;
			
			if( i >= buffs.Count )
			{
				break ;	
			}
			
			// if the buff removed itself, stay on the same index
			if( previous != buffs[i] )
			{
				i-- ;	
			}
			
		}

        lastAction = Action.None;
		alreadyPlay = false;
    }

    /// <summary>
    /// Forwards the update to the move, attack and direction skills and to skills above level 0.
    /// Guard and vigilance are not updated here.
    /// </summary>
    public void update()
    {
        skillMove.update();
        skillAttack.update();
        skillChooseDirection.update();
        
        foreach (Skill skill in skills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.update() ;
        }
        
        foreach (Skill skill in specialSkills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.update() ;
        }
    }
	
	// FOCUS
    public void focus(BattleState.State state)
    {
		if( !firstFocus )
		{
			uiUnit.focus.show( team, 4 ) ;
			firstFocus = true ;
		}
        
        uiSocle.display(HexaUIUnitSocle.Style.Focus);
        // Move focus also focuses the attack skill; attack focus focuses only the attack skill.
        if (state == BattleState.State.UnitFocusMove)
        {
            skillMove.focus();
            skillAttack.focus();
        }
        if (state == BattleState.State.UnitFocusAttack)
        {
            skillAttack.focus();
        }

        skillChooseDirection.focus();
		if (units.setup.guardMod && skillGuard != null )
        {
            skillGuard.focus();
        }
		if (units.setup.vigilanceMod && skillVigilance != null )
        {
            skillVigilance.focus();
        }
        
        foreach (Skill skill in skills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.focus() ;
        }
        
        foreach (Skill skill in specialSkills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.focus() ;
        }
    }

	// UNFOCUS
    public void unFocus()
    {
        uiUnit.focus.hide() ;
        skillMove.unfocus();
        skillAttack.unfocus();
        skillChooseDirection.unfocus();
        
        foreach (Skill skill in skills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.unfocus() ;
        }
        
        foreach (Skill skill in specialSkills)
        {
            if (skill.skillLevel == 0)
            {
                continue;
            }
			
			skill.unfocus() ;
        }
    }

    /// <summary>
    /// Shows an enemy's move tiles and all of its attack tiles. unFocusEnemy hides them.
    /// </summary>
    public void focusEnemy()
    {
        skillMove.focus();
		skillMove.showTiles();
        skillAttack.showAllTiles();
    }

    public void unFocusEnemy()
    {
        skillMove.hideTiles();
        skillAttack.hideAllTiles();
    }
	
	// AGGRO & BACKSTAB
	public List<HexaBattleUnit> isAggroBy()
	{
		return isAggroBy(tileCoord) ;
	}

	
	/// <summary>
	/// Scans the tiles one step away, without diagonals. It returns each living non-ally whose
	/// aggro list contains this unit, adding each at most once thanks to the break. An untargetable
	/// unit gets an empty list.
	/// </summary>
	public List<HexaBattleUnit> isAggroBy(Vector3 tile)
	{
		// ** Unit BG **
		if( !this.isTargetable() )
		{
			return new List<HexaBattleUnit>() ;
		}

		// unit which have aggro
		TileArea tileArea = new TileArea();
		tileArea.areaRange = 1;
		tileArea.algo = TileArea.Algo.NoDiagonals;
		tileArea.walkable = TileArea.Walkable.Both;
		tileArea.startTile = tile ;
		tileArea.refresh();
		
		
		List<HexaBattleUnit> unitsAggro = new List<HexaBattleUnit>() ;
		
		foreach (TileAreaNode node in tileArea.allowedTiles) 
		{
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(node.position);
			if( unit == null )
			{
				continue;
			}
			
			if (this.team.isAlly(unit.team))
			{
				continue;
			}
			
			List<HexaBattleUnit> unitsAggro2 = unit.aggro() ;
			if ( unitsAggro2.Count == 0 )
			{
				continue;
			}
			
			foreach(HexaBattleUnit unit2 in unitsAggro2)
			{
				if( unit2 == this )
				{
					unitsAggro.Add(unit);
					break;
				}
			}
		}
		
		return unitsAggro ;
	}

	/// <summary>
	/// aggroTiles is read before the checks. An invisible, sleeping or stunned unit holds no one,
	/// and otherwise each living non-ally on those tiles is returned.
	/// </summary>
	public List<HexaBattleUnit> aggro()
	{
		List<Vector3> aggroTiles = this.aggroTiles() ;
		
		List<HexaBattleUnit> units = new List<HexaBattleUnit>() ;
		
		if (Singleton<BuffManager>.Instance.isInvisible(this) )
		{
			return units;
		}
		
		if (Singleton<BuffManager>.Instance.isSleeping(this) || Singleton<BuffManager>.Instance.isStun(this) )
        {
            return units;
        }
		
		
		foreach( Vector3 tile in aggroTiles )
		{
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(tile);
			if( unit == null )
			{
				continue;	
			}
			
			if(this.team.isAlly(unit.team))
			{
				continue;	
			}
			
			units.Add(unit) ;
		}
		
		return units ;
	}
	
	/// <summary>
	/// Empty without the aggro flag or while sleeping or stunned. Otherwise the tiles come from
	/// TileUtils.
	/// </summary>
	public List<Vector3> aggroTiles()
	{
		if( !this.hasAggro )
		{
			return new List<Vector3>();	
		}

		if (Singleton<BuffManager>.Instance.isSleeping(this) || Singleton<BuffManager>.Instance.isStun(this) )
        {
			return new List<Vector3>();
        }
		
		return TileUtils.getAggroTile(this) ;
	}
	
	/// <summary>
	/// The single backstab tile is the neighbour opposite the unit's facing.
	/// </summary>
	public List<Vector3> backStabTiles()
	{
		if( !this.hasBackStab )
		{
			return new List<Vector3>();	
		}
		
		List<Vector3> tiles = new List<Vector3>() ;

		HexaConfig.direction backStabDir = TileUtils.getOppositeDirection(this.direction);

		tiles.Add(TileUtils.getTileDirection(tileCoord, backStabDir));
		
		return tiles ;
	}
	
	/// <summary>
	/// Dead units keep their facing. Arrows are refreshed only when the direction actually changes,
	/// and the stand animation plays only when animation is requested.
	/// </summary>
	public override void changeDirection(HexaConfig.direction target, bool animation)
    {
        if (isDead)
        {
            return;
        }

		bool same = false ;
		if( target == this.direction )
		{
			same = true ;	
		}

        base.changeDirection(target,animation);
		
		if (uiSocle != null && !same )
        {
            uiSocle.refreshArrows() ;
        }

		if( animation )
		{
			playAnimation(HexaConfig.animationStand, target );
		}
    }

	// ** LAUNCH POINT **
	public Vector3 getLaunchPoint()
    {
		return this.transform.position + launchPoint[this.direction] ;
    }
	
	// ** IMPACT POINT **
    public Vector3 getImpactPoint()
    {
        return this.transform.position + impactPoint;
    }

    // show
    public void resetTileTeam()
    {
        resetTileTeam(false);
    }

    /// <summary>
    /// The three checks run in turn, so if more than one team relation holds, the last call decides
    /// the color.
    /// </summary>
    public void resetTileTeam(bool force)
    {
        if (team.isAlly(Singleton<UnitsManager>.Instance.playerTeam))
        {
            uiSocle.changeTileTeam(HexaUIUnitSocle.SocleType.Blue, force);
        }
        if (team.isNeutral(Singleton<UnitsManager>.Instance.playerTeam))
        {
            uiSocle.changeTileTeam(HexaUIUnitSocle.SocleType.Grey, force);
        }

        if (team.isEnemy(Singleton<UnitsManager>.Instance.playerTeam))
        {
            uiSocle.changeTileTeam(HexaUIUnitSocle.SocleType.Red, force);
        }
    }

	/// <summary>
	/// After the base show, an invisible unit of a team without control stops there. Otherwise the
	/// method hides the info marker, shows the overlays if the unit is alive, shows the body and
	/// tells IAManager.
	/// </summary>
	public override void show()
	{
		base.show();
		
		if( Singleton<BuffManager>.Instance.isInvisible(this) )
		{
			if (!team.hasControl)
			{
				return;
			}
		}

		HexaInfo info = Singleton<Library>.Instance.getHexaInfo(this);
		if( info != null )
		{
			info.hide() ;
		}
		
		if (!isDead)
		{
			shadow.show();
			uiUnit.show();
			showSocle();
		}
		
		showUnit();
		
		Singleton<IAManager>.Instance.showUnit(this);
	}
	
	/// <summary>
	/// Before hiding a visible, non-invisible unit, shows its HexaInfo at the unit's tile.
	/// isVisible is read before base.hide runs. A dead unit's info is hidden instead.
	/// </summary>
	public override void hide()
	{
		HexaInfo info = Singleton<Library>.Instance.getHexaInfo(this);
		if (info != null)
		{
			if (isVisible)
			{
				if (!Singleton<BuffManager>.Instance.isInvisible(this) )
				{
					info.show();
					info.teleport(tileCoord) ;
				}
			}
		}
		
		base.hide();
		
		changeDirection(direction);
		
		if (!isDead)
		{
			shadow.hide();
			uiUnit.hide();
			hideSocle();
			
			// Buff icons of a live hidden unit are removed. showUnit rebuilds them through
			// refreshBuff.
			deleteAllBuff();
		}
		else if (info != null)
		{
			info.hide();
		}
		
		hideUnit();
	}
	
	/// <summary>
	/// Only teams without control react. Turning invisible hides the unit, and turning visible
	/// shows it only if its tile is in the player's FOV.
	/// </summary>
	public override void invisible( bool invisible )
    {
		base.invisible(invisible) ;
		
		if( !team.hasControl )
		{
			if (invisible)
			{
				hide();
			}
			else
			{
				if (Singleton<UnitsManager>.Instance.isInFOVPlayer(tileCoord))
				{
					show();
				}
			}
		}
    }
	
	// socle
	public void showSocle()
	{
		// The socle is shown and hidden by scale, 1 or 0, so its object stays active.
		uiSocle.transform.localScale = Vector3.one ;
	}
	
	public void hideSocle()
	{
		uiSocle.transform.localScale = Vector3.zero ;
	}
	
	// perso 
	public void showUnit()
	{
		if (!isDead)
		{
			showBuffs();
			refreshBuff();
			shadow.show();
			fxContainer.SetActive(true);
		}
		characterSprite.SetActive(true);
	}
	
	/// <summary>
	/// Deactivates the sprite and, for live units, the buffs and effects, then calls the base hide
	/// as well.
	/// </summary>
	public void hideUnit()
	{
		if (!isDead)
		{
			hideBuffs();
			shadow.hide();
			
			fxContainer.SetActive(false);
		}
		characterSprite.SetActive(false);
		
		base.hide();
	}
	
	// hit point
	public Vector3 getHitPoint()
    {
        return this.transform.position + hitPoint;
    }
	
	// BUFFS & FX
	public void refreshBuff()
	{
		bool stun = false ;
		bool sleep = false ;
		bool bleeding = false ;
		bool confuse = false ;
		bool standardBearerBonus = false ;
		bool fxSomethingSpecialButIDontKnowWhatIWant = false;
		bool crippling = false ;
		bool eagleScout = false ;
		bool dazzle = false ;
		bool weakness = false ;
		bool poison = false ;
		bool guard = false ;
		bool vigilance = false ;
		bool protection = false ;
		bool bannerProt = false ;
		bool bannerStrength = false ;
		bool agility = false ;
		bool pact = false ;
		
		foreach( Buff buff in this.buffs )
		{
			// ** STUN **
			if( buff is BuffStun )
			{
				stun = true ;
				addBuff(HexaUIUnitBuffFX.FX.Stun) ;
			}
			
			// ** SLEEP **
			if( buff is BuffSleep )
			{
				sleep = true ;
				addBuff(HexaUIUnitBuffFX.FX.Sleep) ;
			}
			
			// ** BLEEDING **
			if( buff is BuffBleeding || buff is BuffBleedingBear )
			{
				bleeding = true ;
				addBuff(HexaUIUnitBuffFX.FX.Bleeding) ;
			}
			
			// ** CONFUSE **
			if( buff is BuffConfuse )
			{
				confuse = true ;
				addBuff(HexaUIUnitBuffFX.FX.Confuse) ;
			}
			
			// ** STANDARD BEARER BONUS **
			if( buff is BuffStandardBearerBonus )
			{
				standardBearerBonus = true ;
				addBuff(HexaUIUnitBuffFX.FX.StandardBearer) ;
			}
			
			if( buff is BuffShield)
			{
				fxSomethingSpecialButIDontKnowWhatIWant = true;
				addBuff(HexaUIUnitBuffFX.FX.Armor) ;
			}

			if(buff is BuffCrippling)
			{
				crippling = true ;
				addBuff(HexaUIUnitBuffFX.FX.Crippling) ;
			}
			
			if(buff is BuffScoutEagle)
			{
				eagleScout = true ;
				addBuff(HexaUIUnitBuffFX.FX.ScoutEagle) ;
			}
			
			if(buff is BuffDazzle)
			{
				dazzle = true ;
				addBuff(HexaUIUnitBuffFX.FX.Dazzle) ;
			}
			
			if(buff is BuffWeakness)
			{
				weakness = true ;
				addBuff(HexaUIUnitBuffFX.FX.Weakness) ;
			}
			
			if( buff is BuffPoison)
			{
				poison = true;
				addBuff(HexaUIUnitBuffFX.FX.Poison);
			}
			
			if( buff is BuffGuard)
			{
				guard = true;
				addBuff(HexaUIUnitBuffFX.FX.Guard);
			}
			
			if( buff is BuffVigilance)
			{
				vigilance = true;
				addBuff(HexaUIUnitBuffFX.FX.Vigilance);
			}
			
			if( buff is BuffProtection)
			{
				protection = true;
				addBuff(HexaUIUnitBuffFX.FX.Protection);
			}
			
			if( buff is BuffBannerProt )
			{
				bannerProt = true ;
				addBuff(HexaUIUnitBuffFX.FX.BannerProt) ;
			}

			if( buff is BuffBannerStrength )
			{
				bannerStrength = true ;
				addBuff(HexaUIUnitBuffFX.FX.BannerStrength) ;
			}
			
			if( buff is BuffPotionAgility)
			{
				agility = true;
				addBuff(HexaUIUnitBuffFX.FX.Agility);
			}
			if( buff is BuffPact)
			{
				pact = true;
				addBuff(HexaUIUnitBuffFX.FX.Pact);
			}
		}
		
		if (!stun)
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Stun) ;
		}
		
		if (!sleep)
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Sleep) ;
		}
		if (!bleeding)
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Bleeding) ;
		}
		if (!confuse)
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Confuse) ;
		}
		if( !standardBearerBonus )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.StandardBearer) ;	
		}
		
		if( !fxSomethingSpecialButIDontKnowWhatIWant )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Armor) ;	
		}	
		
		if( !crippling )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Crippling) ;	
		}
		if( !eagleScout )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.ScoutEagle) ;	
		}		
		if( !dazzle )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Dazzle) ;	
		}
		if( !weakness )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Weakness) ;	
		}
		
		if( !poison )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Poison) ;	
		}
		
		if( !guard )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Guard) ;	
		}
		
		if( !vigilance )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Vigilance) ;	
		}
		
		if( !protection )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Protection) ;	
		}
		
		if( !bannerProt )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.BannerProt) ;	
		}
		
		if( !bannerStrength )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.BannerStrength) ;	
		}
		
		if( !agility )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Agility) ;
		}
		
		if( !pact )
		{
			deleteBuff(HexaUIUnitBuffFX.FX.Pact);
		}
	}
	
	/// <summary>
	/// Looks at inactive children too. It reactivates an existing icon for this fx, otherwise it
	/// builds one. fx must match one of the branches below, because gameObject is used without a
	/// null check.
	/// </summary>
	private void addBuff( HexaUIUnitBuffFX.FX fx )
	{
		// Exists ?
		foreach( HexaUIUnitBuffFX buffFx in this.buffContainer.GetComponentsInChildren<HexaUIUnitBuffFX>(true) )
		{
			if( buffFx.currentFX == fx )
			{
				if( buffFx.gameObject.activeSelf )
				{
					return ;
				}
				
				buffFx.gameObject.SetActive(true) ;
				return ;
			}
		}
		
		// new
		GameObject gameObject = null ;
		if( fx == HexaUIUnitBuffFX.FX.Stun )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffStun) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Sleep )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffSleep) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Bleeding )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffBleeding) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Confuse )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffConfuse) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.StandardBearer )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffStandardBearerBonus) as GameObject ;
		}
		if( fx == HexaUIUnitBuffFX.FX.Armor )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffArmor) as GameObject ;
		}
		if( fx == HexaUIUnitBuffFX.FX.Crippling )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffCrippling) as GameObject ;
		}
		if( fx == HexaUIUnitBuffFX.FX.ScoutEagle )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffEagleScout) as GameObject ;
		}
		if( fx == HexaUIUnitBuffFX.FX.Dazzle )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffDazzle) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Weakness )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffWeakness) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Poison )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffPoison) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Guard )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffGuard) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Vigilance )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffVigilance) as GameObject ;
		}
		
		// The Banner icon reuses the standard-bearer bonus prefab.
		if( fx == HexaUIUnitBuffFX.FX.Banner )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffStandardBearerBonus) as GameObject ;
		}

		if( fx == HexaUIUnitBuffFX.FX.Protection )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffProtection) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.BannerProt )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffBannerProt) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.BannerStrength )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffBannerStrenght) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Agility )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffAgility) as GameObject ;
		}
		
		if( fx == HexaUIUnitBuffFX.FX.Pact )
		{
			gameObject = GameObject.Instantiate(Singleton<Library>.Instance.prefabUIUnitsBuffPact) as GameObject ;
		}
		
		gameObject.transform.parent = buffContainer.transform ;
		gameObject.transform.localPosition = new Vector3(0f, 0f,0f) ;
		
		// Tags the new icon with its fx so that later lookups by addBuff and deleteBuff find it.
		HexaUIUnitBuffFX hexaFX = gameObject.AddComponent<HexaUIUnitBuffFX>() ;
		hexaFX.currentFX = fx ;
			
	}
	
	/// <summary>
	/// Deletes only the first icon found for this fx.
	/// </summary>
	private void deleteBuff( HexaUIUnitBuffFX.FX fx )
	{
		foreach( HexaUIUnitBuffFX buffFx in this.buffContainer.GetComponentsInChildren<HexaUIUnitBuffFX>(true) )
		{
			if( buffFx.currentFX == fx )
			{
				buffFx.delete() ;
				return ;
			}
		}
	}

	/// <summary>
	/// Deletes every icon under buffContainer, including inactive ones.
	/// </summary>
	public void deleteAllBuff()
	{
		foreach( HexaUIUnitBuffFX buffFx in this.buffContainer.GetComponentsInChildren<HexaUIUnitBuffFX>(true) )
		{
			buffFx.delete() ;
		}
	}
	
	/// <summary>
	/// showBuffs and hideBuffs toggle the whole container without touching the icons inside.
	/// </summary>
	public void showBuffs()
	{
		buffContainer.SetActive(true);
	}
	
	public void hideBuffs()
	{
		buffContainer.SetActive(false);
	}
}
