/*
 * A bouncing attack whose projectile goes from its first target on to further units and finally
 * back to the attacker. The chain is the tile list of a TileArea search from the target tile
 * (JustCharacterNoInvisible walk rule, range 8, attacker's tile excluded), cached in bounceTiles.
 * indexTarget steps through that list as each hit lands. endFight fights the first target, then
 * either starts bounceBoomerang, which throws the projectile to each next unit in turn, or sends
 * it back. The chain finishes through endBounce, which waits on a tween and then invokes the
 * callback saved by endFight. Allies in the chain take an empty Damage, and canWinPA limits the
 * kill reward to one action point per attack.
 */
using UnityEngine; 
using System.Collections.Generic;

using Holoville.HOTween;
using Holoville.HOTween.Core;

[System.Serializable]
public class SkillAttackScout : SkillAttack {

    [System.NonSerialized]
    [DoNotSerialize]
    protected List<HexaBattleUnit> tempTargetsArea = new List<HexaBattleUnit>();

    [System.NonSerialized]
    [DoNotSerialize]
    private List<TileAreaNode> bounceTiles = new List<TileAreaNode>();

	[System.NonSerialized]
    [DoNotSerialize]
    public bool canWinPA = true;
    
	/// <summary>
	/// Resets the per-attack lists and the reward flag, so a reused instance starts empty.
	/// </summary>
	public override void initSkill()
    {
		tempTargetsArea = new List<HexaBattleUnit>();
    	bounceTiles = new List<TileAreaNode>();
    	canWinPA = true;
        base.initSkill();
    }

	public override bool focus () {
		if (!base.focus ()) {
			return false;
		}
        // The cached chain is cleared only when the base focus succeeds, so the next rollover
        // recomputes it.
        bounceTiles.Clear();
        return true;
    }

    public override void showRollOver(Vector3 tile)
    {
		// Clears the highlights from the previous rollover before drawing new ones. The list
		// itself is emptied only in hideRollOver.
		foreach( HexaBattleUnit unit in tempTargetsArea )
            {
                unit.uiSocle.reset();
                unit.uiUnit.hidePercentTouch();
			}

        base.showRollOver(tile);

        HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(tile);
        if (target != null)
        {
            updateBounceTiles(tile);
            showRollOverBounce(); 
        }
    }

    public void updateBounceTiles(Vector3 startTile)
    {
        // When the cached chain already starts at startTile, the previous search result is reused,
        // so hovering the same tile again does not rerun the area search.
        if (bounceTiles.Count > 0 && bounceTiles[0].position == startTile)
            return;
        bounceTiles.Clear();

        // The attacker's tile is excluded, so the chain cannot pass through the attacker;
        // areaRange 8 caps how far the search reaches.
        TileArea area = new TileArea{
													startTile = startTile,
													algo = TileArea.Algo.NoDiagonals,
													walkable = TileArea.Walkable.JustCharacterNoInvisible,
													areaRange = 8,
													returnStart = true,
													exceptedTiles = new List<Vector3>{character.tileCoord},
													outOfView = false
												}; 
        area.refresh();
        bounceTiles = area.allowedTiles;
    }

    public void showRollOverBounce()
    {
        foreach (TileAreaNode node in bounceTiles)
        {
            HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
            if (target==null)
                continue;
            
            // Allies in the chain only bump their base; no damage preview is computed for them.
            if (target.team.isAlly(character.team))
            {   
                target.uiSocle.startBump();
                tempTargetsArea.Add(target);
                continue;
            }

            // The preview turns off dodge, miss and critical, so the numbers shown are the plain
            // hit. Damage is calculated twice: first against life for the damage string, then
            // against armor for the armor figure.
            Fight previewFight = new Fight(character, target); 
            previewFight.isDodgeable = false;
            previewFight.isMissable = false;
            previewFight.canCritical = false;
            StringDamage strDamage = new StringDamage();

            // life
            previewFight.overrideTarget = BattleConfig.DamageTarget.Life;
            previewFight.calculDamages();
            strDamage = previewFight.damage.getStringDamage();
            previewFight.overrideTarget = BattleConfig.DamageTarget.Armor;
            strDamage.armor = previewFight.calculDamages();

            target.uiSocle.display(HexaUIUnitSocle.Style.Attackable);
            target.uiUnit.showPercentTouch(getPercentTouch(target, getAttackType(target, character.tileCoord)), strDamage);
            tempTargetsArea.Add(target); 
        }
     
    }

    public override void hideRollOver()
    {
        // Units that are still valid targets from the attacker's tile keep their base style; other
        // enemies are reset. When getTargets returns null, no enemy base is reset.
        List<HexaBattleUnit> allowedTargets = getTargets(character.tileCoord);

        foreach (HexaBattleUnit unit in tempTargetsArea )
        {
            if (unit.team.isAlly(character.team))
            {
                unit.uiSocle.stopBump();
                continue;
            }
            if (allowedTargets != null && !allowedTargets.Contains( unit))
                unit.uiSocle.reset();
            unit.uiUnit.hidePercentTouch();
        }
        tempTargetsArea = new List<HexaBattleUnit>();
        base.hideRollOver();
    }

    public override bool use(Vector3 targetPos)
    {
        // Recomputes the chain from the chosen target before the base attack runs, so endFight and
        // bounceBoomerang read the chain for this target.
        updateBounceTiles(targetPos);
        base.use(targetPos);
        return true;
    }

   
	public override void startVigilance()
	{
		// Vigilance builds the chain from the first entry of targetsUnit, which must be non-empty.
		indexTarget = 0;
		canWinPA = true;
		HexaBattleUnit target = targetsUnit[0];
		updateBounceTiles(target.tileCoord);
	}

    public override void startAttack()
    {
        indexTarget = 0;
		canWinPA = true;
        base.startAttack();
    }

    [System.NonSerialized]
    [DoNotSerialize]
    private int indexTarget;
	
    [System.NonSerialized]
    [DoNotSerialize]
    private System.Action endCallbackBounce;

    /// <summary>
    /// indexTarget reaches 1 before the first lookup, so bounceTiles[0] (the first target) is the
    /// source and bounceTiles[1] is the next destination. If a next unit exists, the first fight
    /// gets no callback and the chain continues. Otherwise the fight's completion calls endBounce
    /// while the projectile flies back.
    /// </summary>
    public override void endFight(int index , System.Action callback)
    {
        endCallbackBounce = callback;
        indexTarget++;
        if (getNextUnitBounce() != null)
        {
            FightManager.Instance.fight(fights[index], null);
            bounceBoomerang();
        }
        else
        {
           
            FightManager.Instance.fight(fights[index], endBounce);
            backBoomerang();
        }
    }
    
    public void bounceBoomerang()
    {
        HexaBattleUnit destCharacter = getNextUnitBounce();
        
        HexaBattleUnit tmp = UnitsManager.getCharacterAtTileNotDead(bounceTiles[indexTarget - 1].position);

        if (destCharacter != null)
        {

            IsoProjectile projectileBounce = new IsoProjectile();
            projectileBounce.type = projectile.type;
            projectileBounce.hitType = projectile.hitType;
            // No bloodShoot for allies (not really needed but prevent bugs)
            if (destCharacter.team.isAlly(character.team))
                projectileBounce.hitType = IsoHit.Type.None;
                
            projectileBounce.initProjectile();
            // On impact, an enemy gets calculated damage and an ally an empty Damage. indexTarget
            // then advances and the next throw or the return is launched before this hit's fight
            // resolves, so bounces overlap with fight playback.
            projectileBounce.launch(tmp.getImpactPoint(), destCharacter.getImpactPoint(), destCharacter.getHitPoint(), delegate()
            {
                
                Fight fight = new Fight(character, destCharacter);
                fight.attackType = this.attackType;
                fight = bounceFightUpdate(fight);
                if (!destCharacter.team.isAlly(character.team))
                {
                    fight.calculDamages();
                }
                else
                {
                    fight.damage = new Damage();
                }

                indexTarget++;
                
                bool isLast = false;
                
                if (getNextUnitBounce() == null)
                {
                    isLast = true;
                }

                if (!isLast)
                {
                    bounceBoomerang();
                }
                else
                {
                    backBoomerang();
               
                }

                if (destCharacter.team.isAlly(character.team))
                {
                    endAttack(fight.target, fight);
                    if (isLast)
                    {
                        endBounce();
                    }
                } else {
                    FightManager.Instance.fight(fight, delegate() {
                        endAttack(fight.target, fight);
                        // Only the first kill in a chain grants an action point, because canWinPA
                        // is set false after it. startAttack and startVigilance set it back to
                        // true.
                        if (destCharacter.isDead && gainPAwithKill() && canWinPA)
                        {
                            character.gainPAs(1);
                            canWinPA = false;
                        }


                        if (isLast)
                        {
                            endBounce();
                        }
                    });
                }
            });
        }
        else
        {
            // When no living unit stands on the next chain tile, the projectile returns and the
            // chain ends at once.
            backBoomerang();
            endBounce();
        }
    }

    public override bool  gainPAwithKill ()
    {
        return true;
    }

	public override bool authorizeGainPA()
	{
		return canWinPA;
	}

    public void backBoomerang()
    {
        HexaBattleUnit tmp = UnitsManager.getCharacterAtTileNotDead(bounceTiles[indexTarget - 1].position);

        IsoProjectile projectileBounce = new IsoProjectile();
        projectileBounce.type = projectile.type;
        projectileBounce.hitType = IsoHit.Type.None;
        projectileBounce.initProjectile();
        projectileBounce.launch(tmp.getImpactPoint(), character.getImpactPoint(), character.getHitPoint(), null);
        
    }

    public virtual void endBounce()
    {
        // The tween on tweenprop only serves as a timer. The saved callback fires after 1.5 s when
        // gainPAwithKill returns true, as it does in this class, or after 0.2 s in subclasses that
        // return false.
        TweenParms parms = new TweenParms().Prop("tweenprop", 0).Ease(EaseType.Linear).OnComplete(delegate()
        {
            if (endCallbackBounce != null)
            {
                endCallbackBounce();
            }
        });
        if (gainPAwithKill()) {
            HOTween.To(
                this, 
                1.5f, 
                parms);
        } else {
            HOTween.To(
                this, 
                0.2f, 
                parms);
        }
    }
    
    /// <summary>
    /// Target of the timing tween in endBounce; HOTween drives this public field by its name.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    public float tweenprop ;
    
    public HexaBattleUnit getNextUnitBounce()
    {
        // Returns null past the end of the chain or when the tile holds no living unit. Both
        // callers treat null as the end of the chain.
        if (bounceTiles.Count <= indexTarget)
            return null;

        HexaBattleUnit tmp = UnitsManager.getCharacterAtTileNotDead(bounceTiles[indexTarget].position);
        
        
        return tmp;
    }

    /// <summary>
    /// Hook that lets subclasses change each bounce fight before damage is calculated; here the
    /// fight is returned unchanged.
    /// </summary>
    public virtual Fight bounceFightUpdate(Fight fight)
    {
        return fight;
    }

    public override int getAmmo()
    {
        return 5;
    }

    public override string getDescription()
    {
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {
			getRange ()
		});
    }

}
