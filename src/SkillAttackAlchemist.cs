/*
 * Gives an attack a splash of "shard" fights on the units around a chosen tile. initSkill builds
 * areaExplode, a one-tile area without diagonals. getShardUnits moves that area to a tile and
 * collects the alive, targetable units there that the team can see. Rollover, onClick and use all
 * rely on getShardUnits. calculShards reads areaExplode.allowedTiles wherever the last
 * getShardUnits call left it, so a call centred on the intended tile must come first. Each shard
 * fight scales percentDamages by shardPercent, can be dodged, and takes its miss chance from
 * getShardChance.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillAttackAlchemist : SkillAttack
{
    #region VARIABLES

    /// <summary>
    /// Shared between targeting and resolution: getShardUnits moves its start tile and calculShards
    /// reads its tiles, so it must not be replaced between those calls.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    public TileArea areaExplode;
    
    /// <summary>
    /// Units highlighted by the last rollover, kept so the next rollover or hideRollOver can clear
    /// their socle and hit-percent UI.
    /// </summary>
    [System.NonSerialized]
    [DoNotSerialize]
    protected List<HexaBattleUnit> tempTargetsArea = new List<HexaBattleUnit>();
    
	/// <summary>
	/// Percentage applied to percentDamages for each shard fight; 100 keeps the full value, 50
	/// would halve it.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]
	public int shardPercent = 100;
	
	[System.NonSerialized]
	[DoNotSerialize]
	public int shardDamage = 100;

    #endregion
    
    #region CONSTRUCTORS

    public SkillAttackAlchemist()
    {
    }
    
    public override void initSkill()
    {
        // The list is recreated before base.initSkill runs, so no highlights carry over from a
        // previous setup.
        tempTargetsArea = new List<HexaBattleUnit>();
        
        base.initSkill();

        areaExplode = new TileArea();
        // This is only an initial centre; getShardUnits moves it to whatever tile is being
        // evaluated.
        areaExplode.startTile = character.tileCoord;
        areaExplode.algo = TileArea.Algo.NoDiagonals;
        areaExplode.walkable = TileArea.Walkable.Both;
        // A range of 1 without diagonals covers the centre's direct neighbours.
        areaExplode.areaRange = 1;
	    
        shardPercent = 100;
        shardDamage = 50;
        
        // These flags apply to the main attack only; calculShards sets its own dodge and miss
        // values on each shard fight.
        isDodgeable = false;
        isMissable = false;
    }

    public override void getAttackData()
    {
        base.getAttackData();
        
        // The cast throws if the character's skillAttack is another type. Assigning the reference
        // means both objects share one area instance, so moving it through either one moves it for
        // both.
        SkillAttackAlchemist attack = (SkillAttackAlchemist)character.skillAttack;
        areaExplode = attack.areaExplode;

        // Set again after the base call so the main attack stays undodgeable and unmissable
        // whatever base.getAttackData assigned.
        isDodgeable = false;
        isMissable = false;
    }

    public override void getNotification()
    {
		UINotification.add(TextManager.GetText("skill_info_choose_target_alchemist"), -1);
    }

    #endregion

    #region ACTIONS

	/// <summary>
	/// In the focus-attack and skill-selected states, a tile passes if its UI tile can be shown and
	/// isAllowedAttack(dest, false) accepts it. If that fails, or in any other state, the plain
	/// isAllowedAttack(dest) decides.
	/// </summary>
	public override bool isAllowedUpdate(Vector3 dest) {
        if (BattleState.Instance.currentState == BattleState.State.UnitFocusAttack ||
           BattleState.Instance.currentState == BattleState.State.UnitSkillSelected)
        {
            if (canShowUITile(dest) && isAllowedAttack(dest, false))
            {
                return true;
            }
        }

        if (isAllowedAttack(dest))
        {
            return true;
        }
        
        return false;
    }

    #endregion

    #region ONCLICK

	public override bool onClick(Vector3 dest) {
        // The base handler has first claim on the click; the shard launch runs only if it
        // declines.
        if (base.onClick(dest)) return true;

        if (BattleState.Instance.currentState == BattleState.State.UnitFocusAttack ||
           BattleState.Instance.currentState == BattleState.State.UnitSkillSelected)
        {
            // The skill launches only when at least one shard unit stands around the clicked tile;
            // otherwise the click is not consumed.
            if (getShardUnits(dest).Count > 0)
            {
                launchSkill(dest);
                return true;
            }
        }

        return false;
    }
    
    #endregion

    #region ROLLOVER

    public override void showRollOver(Vector3 tile)
    {
        // Clears the previous highlights, skipping null entries and the caster, whose UI is left
        // alone.
        foreach (HexaBattleUnit target in tempTargetsArea)
        {
            if (target == null) continue;

			if (target == character) continue;

            target.uiSocle.reset();
            target.uiUnit.hidePercentTouch();
        }
        
        // Shard targets are recomputed before base.showRollOver, which also moves areaExplode to
        // the hovered tile.
        tempTargetsArea = getShardUnits(tile);
        base.showRollOver(tile);
        
        foreach (HexaBattleUnit target in tempTargetsArea)
        {
			refreshUItarget(target, character.tileCoord, HexaUIUnitSocle.Style.Attackable, true);

            target.uiUnit.percentTouch.resetColor();
            // Each highlighted unit shows the shard miss chance from getShardChance, not the main
            // attack's odds.
            target.uiUnit.percentTouch.changePercent(getShardChance());
        }
    }
    
    public List<HexaBattleUnit> getShardUnits(Vector3 tile)
    {
        List<HexaBattleUnit> targets = new List<HexaBattleUnit>();
        // The area is reset and refreshed so allowedTiles reflect the new start tile and not the
        // previous one.
        areaExplode.reset();
        areaExplode.startTile = tile;
        areaExplode.refresh();

        foreach (TileAreaNode tile_area in areaExplode.allowedTiles)
        {
            // Tiles outside the team's field of view are skipped, so hidden units are neither
            // previewed nor hit.
            if (!UnitsManager.Instance.isInFOV(character.team, tile_area.position))
            {
                continue;
            }

            HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(tile_area.position);

            if (target == null)
            {
                continue;
            }
            
            if (target.isTargetable())
            {
                targets.Add(target);
            }
        }
        
        return targets;
    }
    
    public override void hideRollOver()
    {
        // Unlike showRollOver, this loop has no null or caster check before resetting each unit's
        // UI.
        foreach (HexaBattleUnit target in tempTargetsArea)
        {
            target.uiSocle.reset();
            target.uiUnit.hidePercentTouch();
        }
        
        tempTargetsArea = new List<HexaBattleUnit>();
        
        base.hideRollOver();
    }

    #endregion

    #region USE SKILL

    public override bool use(Vector3 targetPos)
    {
        // Besides filling tempTargetsArea, this recentres areaExplode on targetPos before
        // base.use, so later shard resolution uses that tile.
        tempTargetsArea = getShardUnits(targetPos);
        
        base.use(targetPos);

        return true;
    }

    #region EXECUTION

    public override void endLaunch()
    {
        base.endLaunch();

        // For a Vigilance attack with at least one target, the area is moved onto the first
        // target's tile, and the returned list is discarded.
        if (attackType == BattleConfig.AttackType.Vigilance && targetsUnit.Count != 0)
        {
            HexaBattleUnit target = targetsUnit[0];
            getShardUnits(target.tileCoord);
        }
        
        // With no unit targets, no fight triggers beginFight, so shards are resolved here and
        // endAttack is chained as their callback.
        if (targetsUnit.Count == 0)
        {
            calculShards(endAttack);
        }
    }
    
    public override void beginFight(int index, System.Action callback)
    {
        base.beginFight(index, callback);

        // Shards resolve right after the main fight is started, with no callback of their own.
        calculShards(null);
    }
    
    public void calculShards(System.Action callback)
    {
        // The same filter as getShardUnits, applied to the area's current tiles without moving it.
        List<HexaBattleUnit> targets = new List<HexaBattleUnit>();
        
        foreach (TileAreaNode tile_area in areaExplode.allowedTiles)
        {
            if (!UnitsManager.Instance.isInFOV(character.team, tile_area.position))
            {
                continue;
            }

            HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(tile_area.position);

            if (target == null)
            {
                continue;
            }
            
            if (target.isTargetable())
            {
                targets.Add(target);
            }
        }
        
        int index = 0;
        // One fight per collected unit. With none, the loop never runs and callback is not
        // invoked.
        Fight[] fights = new Fight[targets.Count];
        foreach (HexaBattleUnit target in targets)
        {
            fights[index] = new Fight(character, target);
            fights[index].attackType = attackType;
			// Example: percentDamages 80 with shardPercent 100 gives RoundToInt(80 × 1.0) = 80;
			// with shardPercent 50 it gives 40.
			fights[index].percentDamage = Mathf.RoundToInt (percentDamages * (shardPercent / 100f));
            fights[index].isDodgeable = true;
            fights[index].isMissable = false;
            fights[index].percentMiss = getShardChance();
            // Subclasses can adjust each shard fight here before its damage is calculated.
            fights[index] = shardFightUpdate(fights[index]);
            fights[index].calculDamages();

            // Only the final fight carries the caller's callback, so it runs after the last shard
            // fight reports back.
            if (index == (targets.Count-1)) // last fight
            {
                // The index is copied into a local so each lambda keeps its own value rather than
                // the loop variable.
                int t = index;
                FightManager.Instance.fight(fights[index], () => {
					if (targets[t].isDead) {
						// The caster gains 1 PA for each shard target that ends its fight dead.
						character.gainPAs(1);
					}
                    
                    if (callback != null) {
                        callback();
                    }
                });
            }
            else // others
            {
                int t = index;
                FightManager.Instance.fight(fights[index], () => {
					if (targets[t].isDead) {
						character.gainPAs(1);
					}
                });
            }

            // endAttack is called as soon as each fight is queued, not inside its completion
            // callback.
            endAttack(target, fights[index]);
            
            index ++;
        }
    }
    
    public virtual Fight shardFightUpdate(Fight fight)
    {
        return fight;
    }
        
    /// <summary>
    /// Default miss percentage for shard fights, used for both the rollover display and
    /// percentMiss.
    /// </summary>
    public virtual int getShardChance()
    {
        return 50;
    }
    #endregion

    #endregion

    #region DESCRIPTION

    public override string getDescription()
    {
        // The description text is filled with the skill's range.
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), getRange());
    }
    
    #endregion
}
