/*
 * A spear attack that hits the target and also the unit on the next tile behind it, in the same
 * direction. getTargetsUnitAttackable builds that list of one or two units. The rollover
 * highlights the list, and beginFight recomputes it for the real fight. calculBack then starts
 * extra fights against the units after the first and grants one action point for each of them
 * killed. tempTargetsArea holds the current list between these calls.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SkillAttackSpearMan  : SkillAttack {

    [System.NonSerialized]
    [DoNotSerialize]
    protected List<HexaBattleUnit> tempTargetsArea = new List<HexaBattleUnit>();
  

    public override void initSkill()
    {
		tempTargetsArea = new List<HexaBattleUnit>();
        base.initSkill();
    }
    
    public override void showRollOver(Vector3 tile)
    {
		// Skips null entries and the attacker itself while resetting the previous highlights.
		foreach (HexaBattleUnit unit in tempTargetsArea) {
            if (unit == null)
                continue;
            if (unit == character)
				continue;
			unit.uiSocle.reset ();
			unit.uiUnit.hidePercentTouch();
				
		}
		tempTargetsArea = getTargetsUnitAttackable (character.tileCoord , tile);
        base.showRollOver(tile);

        foreach ( HexaBattleUnit unit in tempTargetsArea )
        {
            if (unit == character)
                continue;
			refreshUItarget(unit , character.tileCoord , HexaUIUnitSocle.Style.Attackable, true);
		}
    }

    public override void hideRollOver()
    {
		foreach (HexaBattleUnit unit in tempTargetsArea) {
            if (unit == null)
                continue;
			if (unit == character)
				continue;
			unit.uiSocle.reset ();
			unit.uiUnit.hidePercentTouch();
				
		}
        tempTargetsArea = new List<HexaBattleUnit>();
        base.hideRollOver();
    }

    /// <summary>
    /// Returns an empty list for no target, a non-hostile target without friendlyFire, or an
    /// untargetable target; otherwise the target, then the back unit if targetable and hostile
    /// (or friendlyFire).
    /// </summary>
    public List<HexaBattleUnit> getTargetsUnitAttackable(Vector3 startPos, Vector3 pos)
	{
        List<HexaBattleUnit> targets = new List<HexaBattleUnit>();
        HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(pos);
        
        if (target != null)
		{
			if (!character.team.isAlly(target.team) ||  friendlyFire)
			{
				if (!target.isTargetable())
					return targets;
				
				// The back tile lies one step beyond the target along the attacker-to-target
				// direction. For example, attacking east puts the back tile east of the target.
				HexaConfig.direction dirToTarget = TileUtils.getDirection(startPos, target.tileCoord);
								
				Vector3 backTile = TileUtils.getTileDirection(target.tileCoord, dirToTarget);
					
				HexaBattleUnit backTarget = UnitsManager.getCharacterAtTileNotDead(backTile);
				
				// The main target always comes first; calculBack drops index 0 because the base
				// fight already handles that unit.
				targets.Add(target);	
				if (backTarget != null && backTarget.isTargetable() && (!character.team.isAlly(backTarget.team) || friendlyFire))
				{				
					targets.Add(backTarget);
				}
						
			}
		}
        return targets;
    }

    public override bool use(Vector3 targetPos)
    {
		tempTargetsArea = getTargetsUnitAttackable(character.tileCoord , targetPos); 
        base.use(targetPos);
        return true;
    }
    
	public override void beginFight (int index , System.Action callback)
	{
		base.beginFight( index , callback);

		// Recomputed from the tile of the fight actually being started, so the back unit matches
		// this fight rather than the last rollover.
		tempTargetsArea = getTargetsUnitAttackable(character.tileCoord , fights[index].target.tileCoord); 
		calculBack(null) ;
	}

    public void calculBack(System.Action callback)
    {
        List<HexaBattleUnit> targets = tempTargetsArea ;
		// With only the main target nothing more happens, and the callback is not invoked either.
		if (targets.Count <= 1)
			return;
		// RemoveAt changes tempTargetsArea itself, because targets refers to the same list.
		targets.RemoveAt(0) ;
        int i = 0;

        Fight[] subFight = new Fight[targets.Count];
        
        foreach (HexaBattleUnit unit in targets)
        {
            subFight[i] = new Fight(character, unit);
            subFight[i].attackType = this.attackType;
            subFight[i].calculDamages();

            // Only the last sub-fight carries the caller's callback, while each kill still grants
            // one action point. index is copied on each pass so that every delegate reads its own
            // unit.
            if (i == targets.Count - 1)
            {
				int index = i ;
                FightManager.Instance.fight(subFight[i], delegate
                {
                    if (targets[index].isDead)
                    {
                        character.gainPAs(1);
                    }
                    if (callback != null)
                    {
                        callback();
                    }
                });
            }
            else
            {
				int index = i ;
                FightManager.Instance.fight(subFight[i], delegate
                {
                    if (targets[index].isDead)
                    {
                        character.gainPAs(1);
                    }
                });
            }
            // endAttack runs right after each fight is queued, not in its completion delegate.
            endAttack(unit, subFight[i]);
            i++;
        }
    }

    public override string getDescription()
    {
        return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {});
    }
}
