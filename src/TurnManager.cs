/*
 * Runs turn flow in battle: which team plays, how clicks select units or drop enemy focus, and the
 * step-by-step buff passes at the start and end of a team's turn. The buff passes do not loop.
 * Each step stores its place in the index fields and either asks BattleState to re-enter a state
 * or hands a callback to a buff that calls back into the same method. newTurn reads
 * teams[teamOrder] before addTurn advances it. reset and init prepare that state for a battle, and
 * init also picks the first team.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TurnManager : Singleton<TurnManager>
{
    /// <summary>
    /// Index into teams of the team that plays on the next newTurn. addTurn wraps it back to 0
    /// after the last team.
    /// </summary>
    public int teamOrder = 0;
    public List<Team> teams = new List<Team>();
    public Team currentTurn;
    /// <summary>
    /// Counts only the player team's turns, because addTurn increments it only then.
    /// </summary>
    public int nbTurn = 0;
    public HexaBattleUnit enemyFocus;
    /// <summary>
    /// Order in which selectDefaultUnit tries units. refreshOrder rebuilds it on every newTurn.
    /// </summary>
    public List<HexaBattleUnit> orderUnits = new List<HexaBattleUnit>();
    public int indexUnitBeginTurn = 0;
    /// <summary>
    /// Buff whose beginTurn was started for the unit at indexUnitBeginTurn. When the buff's
    /// callback re-enters and finds the same buff at the same index, the index moves on instead of
    /// running the buff again.
    /// </summary>
    public Buff buffBeginTurn;
    public int indexBuffBeginTurn = 0;
    public int indexUnitEndTurn = 0;
    public Buff buffEndTurn;
    public int indexBuffEndTurn = 0;
    /// <summary>
    /// Player unit that was active when the player's turn ended. selectDefaultUnit tries it first
    /// on the next player turn.
    /// </summary>
    public HexaBattleUnit lastUnitActive;

    /// <summary>
    /// Clears per-battle turn state and makes the player team current. teams and orderUnits are
    /// left as they are.
    /// </summary>
    public void reset()
    {
        currentTurn = UnitsManager.Instance.playerTeam;
        nbTurn = 0;
        teamOrder = 0;
        enemyFocus = null;
        indexUnitBeginTurn = 0;
        buffBeginTurn = null;
        indexBuffBeginTurn = 0;
        indexUnitEndTurn = 0;
        buffEndTurn = null;
        indexBuffEndTurn = 0;
        lastUnitActive = null;
    }

    public void init()
    {
        this.reset();
        teamOrder = 0;
        // In an ambush, teams[1] plays first. For example, teamOrder 1 makes the first newTurn use
        // teams[1] and wrap teamOrder back to 0 when there are two teams.
        if(Battle.Instance.battleParams.hEvent.battleAmbush)
            teamOrder = 1;    
    }

    /// <summary>
    /// Acts only on a frame with a mouse-up, and only while the current team has control. A click
    /// over UI or tile options is ignored. A click while the bag is open only closes the bag. A
    /// drag longer than 1 counts as camera movement and is ignored. Left is checked before right.
    /// </summary>
    public void update()
    {
        if(!BattleInteraction.Instance.hasLeftClicUp() && !BattleInteraction.Instance.hasRightClicUp())
            return;
        if(!hasControl())
            return;
        if(UICamera.hoveredObject)
            return;
        if(Library.Instance.prefabTileOptions.isHover)
            return;
        if(BattleUI.Instance.uiAction.btnBag.isDisplay)
        {
            BattleUI.Instance.uiAction.btnBag.bagHide();
            return;
        }
        if(WorldCamera.GetInstance().getTouchMoveDistance() > 1)
            return;
        if(BattleInteraction.Instance.hasLeftClicUp())
        {
            leftClic();
            return;
        }
        if(BattleInteraction.Instance.hasRightClicUp())
        {
            rightClic();
            return;
        }
    }

    public void leftClic()
    {
        Vector3 dest = BattleInteraction.Instance.rollOverTile;
        clickOn(dest);
    }

	/// <summary>
	/// Handles a click on a tile in this order: cancel the selected skill if allowed, then the
	/// first object on the tile that can interact, then a living unit there, and otherwise the
	/// empty tile. Clicks are ignored unless a unit is focused or the state is enemy focus, skill
	/// selected or choose direction.
	/// </summary>
	public void clickOn(Vector3 dest)
	{
		if (!BattleState.Instance.unitIsFocus() && BattleState.Instance.currentState != BattleState.State.UnitEnemyFocus && BattleState.Instance.currentState != BattleState.State.UnitSkillSelected && BattleState.Instance.currentState != BattleState.State.ChooseDirection)
            return;

        if(BattleState.Instance.currentState == BattleState.State.UnitSkillSelected)
        {
            // When a skill is selected, only a desktop click on a cancellable skill gets past this
            // step, and it unselects the skill. Any other click stops here.
            if(SkillManager.Instance.activeSkill.canCancelSkill && DeviceUtils.isDesktop())
                SkillManager.Instance.unselectSkill();
            else
                return;
        }
		List<HexaBattleSprite> objects = TileUtils.getObjectsAtTile(dest);
		if (objects != null)
        {
            foreach(HexaBattleSprite o in objects)
            {
    			if (o.canInteract())
    			{
    				o.showInteraction();
                    return;
        		}
            }
		}
		HexaBattleUnit b = UnitsManager.getCharacterAtTileNotDead(dest);
		if (b != null)
		{
			if(!UnitsManager.Instance.isInFOV(b.team, b.tileCoord))
				return;
			// When the active unit's attack may reach the clicked unit and the state is not enemy
			// focus, this method does nothing more.
			if(UnitsManager.Instance.activeUnit.skillAttack.isAllowedAttack(b.tileCoord) && BattleState.Instance.currentState != BattleState.State.UnitEnemyFocus)
				return;
			// Enemy focus is dropped before the team check, so clicking any visible unit outside
			// the attack's reach clears it.
			if(enemyFocus != null)
			{
				enemyFocus.unFocusEnemy();
				enemyFocus = null;
			}
			if(b.team != currentTurn)
				return;
			if (!canSelectUnit (b))
				return;
			// On touch, picking another unit while choosing a direction first unfocuses the active
			// unit's direction choice.
			if(DeviceUtils.isTouch() && BattleState.Instance.currentState == BattleState.State.ChooseDirection && UnitsManager.Instance.activeUnit != b)
				UnitsManager.Instance.activeUnit.skillChooseDirection.unfocus();
			if (b != UnitsManager.Instance.activeUnit)
				this.selectUnit (b);
				
		}
		else
		{                      
			// An empty tile does nothing during UnitFocusAttack. During UnitEnemyFocus it drops
			// the focus and returns to UnitFocusMove.
			if (BattleState.Instance.currentState == BattleState.State.UnitFocusAttack)
				return;
            
			if (BattleState.Instance.currentState == BattleState.State.UnitEnemyFocus)
			{
                enemyFocus.unFocusEnemy();
				enemyFocus = null;
				BattleState.Instance.changeState(BattleState.State.UnitFocusMove);
			}
		}
	}

	public void rightClic()
	{
	}
    
    /// <summary>
    /// Order matters: currentTurn comes from teamOrder before addTurn moves it. With two teams and
    /// teamOrder 1, teams[1] plays and teamOrder becomes 0.
    /// </summary>
    public void newTurn()
    {
        currentTurn = teams[teamOrder];
        this.refreshOrder();
        this.addTurn();
    }

    public void refreshOrder()
    {
        List<HexaBattleUnit> list = UnitsManager.getCharacters(currentTurn);
        orderUnits = list.OrderBy(t => {
            if(t == null)
                return 0;
            HexaBattleUnit target = UnitsManager.Instance.getNearEnemy(t, true);
            if(target == null)
                return 0;
            // Scaled by 100 before the int cast so fractional distances still sort apart. For
            // example, 2.5 becomes 250.
            float distance = TileUtils.getDistance(t.tileCoord, target.tileCoord) * 100;
            return (int) distance;
        }).ToList();
        // Also built from list, so this is what orderUnits holds afterwards: units ordered by the
        // orderTurn value of each unit's nearest enemy, ignoring targetability. Null units and
        // units with no enemy get key 0. OrderBy is stable, so ties keep listUnits order.
        orderUnits = list.OrderBy(t => {
            if(t == null)
                return 0;
            HexaBattleUnit target = UnitsManager.Instance.getNearEnemy(t, true);
            if(target == null)
                return 0;
            return target.units.setup.orderTurn;
        }).ToList();           
    }

    /// <summary>
    /// One step of the begin-turn pass over every unit in listUnits, of all teams. The list is
    /// rebuilt on each call. Past the end, the index resets and TeamBeginTurnEnd follows after 0.2.
    /// A dead unit is skipped by re-entering TeamBeginTurnBegin. Only units of the current team run
    /// beginTurn, but every living unit's buffs go through beginTurnBuff.
    /// </summary>
    public void beginTurnUnit()
    {
        List<HexaBattleUnit> list = new List<HexaBattleUnit>();
        foreach(Unit unit in UnitsManager.Instance.listUnits)
            list.Add(unit.getCharacter());
        if(list == null || indexUnitBeginTurn >= list.Count)
        {
            indexUnitBeginTurn = 0;
            BattleState.Instance.changeState(BattleState.State.TeamBeginTurnEnd, 0.2f);
            return;
        }
        if(list != null && list[indexUnitBeginTurn].isDead)
        {
            indexUnitBeginTurn ++;
            BattleState.Instance.changeState(BattleState.State.TeamBeginTurnBegin);
            return;
        }
        buffBeginTurn = null;
        indexBuffBeginTurn = 0;
        if(list[indexUnitBeginTurn].team == currentTurn)
            list[indexUnitBeginTurn].beginTurn();
        beginTurnBuff();
    }

    /// <summary>
    /// Runs the current unit's buffs one at a time. For a unit with buffs A and B: A is stored and
    /// started. A's callback finds A again, so the index goes to 1 and B is started. B's callback
    /// moves the index to 2, which reaches Count, so the pass moves to the next unit through a
    /// state change.
    /// </summary>
    public void beginTurnBuff()
    {
        List<HexaBattleUnit> list = new List<HexaBattleUnit>();
        foreach(Unit unit in UnitsManager.Instance.listUnits)
            list.Add(unit.getCharacter());        
        // Checked again on each re-entry, since a buff may have killed the unit.
        if(list[indexUnitBeginTurn].isDead)
        {
            indexUnitBeginTurn ++;
            BattleState.Instance.changeState(BattleState.State.TeamBeginTurnBegin);
            return;
        }
        if(indexBuffBeginTurn >= list[indexUnitBeginTurn].buffs.Count)
        {
            indexUnitBeginTurn ++;
            BattleState.Instance.changeState(BattleState.State.TeamBeginTurnBegin);
        }
        else
        {
            Buff buff = list[indexUnitBeginTurn].buffs[indexBuffBeginTurn];
            if(buffBeginTurn == buff)
            {
                indexBuffBeginTurn ++;
                buffBeginTurn = null;
                beginTurnBuff();
                return;
            }
            buffBeginTurn = buff;
            buff.beginTurn(() => {
                    beginTurnBuff();
            });
        }
        
    }

    /// <summary>
    /// Mirrors beginTurnUnit for the end of a turn using the TeamEndTurnBuff states. No per-unit
    /// call is made here; only the buffs run.
    /// </summary>
    public void endTurnUnit()
    {
        List<HexaBattleUnit> list = new List<HexaBattleUnit>();
        foreach(Unit unit in UnitsManager.Instance.listUnits)
            list.Add(unit.getCharacter());        
        if(list == null || indexUnitEndTurn >= list.Count)
        {
            indexUnitEndTurn = 0;
            BattleState.Instance.changeState(BattleState.State.TeamEndTurnBuffEnd, 0.2f);
            return;
        }
        if(list != null && list[indexUnitEndTurn].isDead)
        {
            indexUnitEndTurn ++;
            BattleState.Instance.changeState(BattleState.State.TeamEndTurnBuffBegin);
            return;
        }
        buffEndTurn = null;
        indexBuffEndTurn = 0;
        endTurnBuff();
    }

    /// <summary>
    /// Same callback re-entry scheme as beginTurnBuff, using buffEndTurn and indexBuffEndTurn.
    /// </summary>
    public void endTurnBuff()
    {
        List<HexaBattleUnit> list = new List<HexaBattleUnit>();
        foreach(Unit unit in UnitsManager.Instance.listUnits)
            list.Add(unit.getCharacter());        
        if(list[indexUnitEndTurn].isDead)
        {
            indexUnitEndTurn ++;
            BattleState.Instance.changeState(BattleState.State.TeamEndTurnBuffBegin);
            return;
        }
        if(indexBuffEndTurn >= list[indexUnitEndTurn].buffs.Count)
        {
            indexUnitEndTurn ++;
            BattleState.Instance.changeState(BattleState.State.TeamEndTurnBuffBegin);
        }
        else
        {
            Buff buff = list[indexUnitEndTurn].buffs[indexBuffEndTurn];
            if(buffEndTurn == buff)
            {
                indexBuffEndTurn ++;
                buffEndTurn = null;
                endTurnBuff();
                return;
            }
            buffEndTurn = buff;
            buff.endTurnBuff(() => {
                    endTurnBuff();
            });
        }        
    }

    public void unitEndTurn()
    {
        if(enemyFocus)
            enemyFocus.unFocusEnemy();
        enemyFocus = null;
    }

    /// <summary>
    /// Saves the player's active unit for selectDefaultUnit, deselects it, and ends the turn for
    /// each living unit of the current team. Then it ends the turn in BattleData, clears enemy
    /// focus and hides the team tile of every living unit.
    /// </summary>
    public void endTurn()
    {
        if(currentTurn == UnitsManager.Instance.playerTeam)
            lastUnitActive = UnitsManager.Instance.activeUnit;
        if(UnitsManager.Instance.activeUnit != null)
        {
            UnitsManager.Instance.activeUnit.unSelect();
            UnitsManager.Instance.activeUnit = null;
        }
        List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(currentTurn);
        if(characters != null)
        {
            foreach (HexaBattleUnit character in characters)
               character.endTurn();
        }
        BattleData.Instance.endTurn();
        if(enemyFocus)
            enemyFocus.unFocusEnemy();
        enemyFocus = null;

        // hide TileTeam
        characters = UnitsManager.getCharactersNotDead();
        if(characters != null)
        {
            foreach (HexaBattleUnit character in characters)
               character.uiSocle.hideTileTeam();
        }
    }

	/// <summary>
	/// Prefers the player's last active unit, then the first unit in orderUnits that can play. If
	/// none can play, TeamEndTurn follows after 0.3.
	/// </summary>
	public void selectDefaultUnit()
	{
        if(currentTurn == UnitsManager.Instance.playerTeam && lastUnitActive != null && canSelectUnit(lastUnitActive))
        {
            selectUnit(lastUnitActive);
            return;
        }
        if (orderUnits != null)
        {
            foreach (HexaBattleUnit unit in orderUnits)
            {
                if (canSelectUnit (unit))
                {
                    selectUnit (unit);
                    return;
                }
            }
        }

        BattleState.Instance.changeState (BattleState.State.TeamEndTurn, 0.3f);
	}

	public void selectUnit(HexaBattleUnit unit)
	{
		UnitsManager.Instance.setActiveUnit (unit);
	}

	/// <summary>
	/// Selection depends only on the unit's canPlay.
	/// </summary>
	public bool canSelectUnit(HexaBattleUnit unit)
	{
        return unit.canPlay();
    }

	/// <summary>
	/// Counts a turn only for the player team, then moves teamOrder to the next team, wrapping at
	/// teams.Count.
	/// </summary>
	void addTurn()
	{
	    if(currentTurn == UnitsManager.Instance.playerTeam)
	        nbTurn ++;
		teamOrder++;
		if (teamOrder >= teams.Count)
			teamOrder = 0;
	}

    public bool isEndTurn()
    {
        List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(currentTurn);
        // getCharactersNotDead returns null when the team has no living units, so the turn has
        // ended.
        if(characters == null)
            return true;
        foreach (HexaBattleUnit unit in characters)            
        {
            if (canSelectUnit (unit))
                return false;
        }
        return true;
    }

    /// <summary>
    /// With no current team, nobody has control.
    /// </summary>
    public bool hasControl()
    {
        if(currentTurn == null)
            return false;
        return currentTurn.hasControl;
    }

}
