/*
 * Drives the battle as a state machine: changeState records the new state, forwards it to the tile
 * options on touch devices and to the controller manager, then runs that state's side effects and
 * often chains straight into the next state. Within a unit's turn, SelectUnit chains to
 * UnitBeginTurn and then UnitFocusMove; UnitEndMoving and UnitSkillEndSelected return to
 * UnitFocusMove, and ChooseDirectionEnd, UnitEndGuard and UnitEndVigilance lead to UnitEndTurn.
 * Delayed transitions use Unity's Invoke with a single stored pending state, and isEndGame,
 * checked on the focus states and UnitEndTurn, diverts to Victory or Defeat.
 */
using UnityEngine;



public class BattleState : Singleton<BattleState> {

	public enum State {
        InitGame, 
        TeamBeginTurn,
        TeamBeginTurnEndUI,
        TeamBeginTurnBegin,
        TeamBeginTurnEnd,
        SelectUnit,
        UnitBeginTurn,
        UnitFocusMove, 
        UnitFocusAttack, 
        UnitEnemyFocus, 
        UnitSkillSelected,
        UnitSkillUsing,
        UnitSkillEndSelected,
        UnitMoving,
        UnitEndMoving,
        UnitAttacking,
        UnitEndAttacking,
        ChooseDirection,
        ChooseDirectionUsing,
        ChooseDirectionEnd,
        UnitGuard,
        UnitEndGuard,
        UnitVigilance,
        UnitEndVigilance,
        UnitEndTurn,
        TeamEndTurn,
        TeamEndTurnBuffBegin,
        TeamEndTurnBuffEnd,
        Victory,
        Defeat,
        End,
        EndRecap,
	}

    /// <summary>
    /// Not serialized; reset puts it back to InitGame.
    /// </summary>
    [System.NonSerialized]
    public State currentState;
    public BattleVictory victory;
    public bool passTurnAutomaticaly = true;

    public BattleState() {
    }

    // reset ------------------ reset
    public void reset() {
        this.currentState = State.InitGame;
        this.victory = null;

        // Cancels every pending Invoke on this object, so a delayed transition scheduled before
        // the reset never fires.
        CancelInvoke();
    }

    /// <summary>
    /// Only one pending state is kept: a second delayed call before the first fires overwrites it.
    /// </summary>
    State delayedState;
    public void changeState(State state, float delay) {
        // currentState changes at once so queries already see the target state, while its side
        // effects in changeState(State) run only after the delay.
        currentState = state;
        delayedState = state;
        GameConfig.DebugLog(state + " DELAY");
        Invoke("changeStateDelay", delay);
    }

    public void changeStateDelay() {
        // Clears every queued call to this method, so two delayed calls collapse into one
        // transition: UnitEndTurn at 0.1 s followed by TeamEndTurn at 0.5 s makes the 0.1 s call
        // run TeamEndTurn once and drops the 0.5 s one.
        CancelInvoke("changeStateDelay");
        changeState(delayedState);
    }

    public void changeState(State state) {
        // Assigned before any side effect, so code called below already sees the new state.
        currentState = state;

        // Captured once on entry; cases that chain into another changeState leave the new call to
        // read the unit afresh.
        var activeUnit = Singleton<UnitsManager>.Instance.activeUnit;

        if (DeviceUtils.isTouch()) {
            Singleton<Library>.Instance.prefabTileOptions.setState(state);
        }
        ControllersBattleManager.changeState(state);

        GameConfig.DebugLog(state);

        // NEXT ACTION
        switch (state) {
            case State.InitGame:
                Singleton<UnitsManager>.Instance.setState(state);

                UnitySingletonPersistent<BattleUI>.Instance.initUI();
                Singleton<Battle>.Instance.currentBattleStatus = Battle.BattleStatus.Init;
                
                var list = Singleton<UnitsManager>.Instance.listUnits;
                // Moves the camera once per unit that has a character, in list order.
                foreach (Unit unit in list) {
                    if (unit.getCharacter() != null) {
                        var new_unit = unit;
                        Vector3 v = Singleton<BattleLibrary>.Instance.getHexaSprite(new_unit.getCharacter().tileCoord).GetPositionTile();
                        WorldCamera.GetInstance().moveToTile(v, true);
                    }
                }
                break;
            case State.TeamBeginTurn:

                // Forces the battle status to Ok, which moves it out of Init on the first team
                // turn.
                if (Singleton<Battle>.Instance.currentBattleStatus != Battle.BattleStatus.Ok)
                    Singleton<Battle>.Instance.currentBattleStatus = Battle.BattleStatus.Ok;

                Singleton<TurnManager>.Instance.newTurn();
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.TeamBeginTurnEndUI:
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                // Waits 0.2 s before beginning the team turn proper.
                changeState(State.TeamBeginTurnBegin, 0.2f);
                break;
            case State.TeamBeginTurnBegin:
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                foreach (HexaBattleUnit unit in UnitsManager.getCharactersNotDead()) {
                    unit.uiSocle.refreshArrows();
                }
                Singleton<TurnManager>.Instance.beginTurnUnit();
                break;
            case State.TeamBeginTurnEnd:
                MetaGame.GetInstance().newBattleTurn();
                // Resets the wait collected by changeBeginTurnWaitTime at the start of each team's
                // play.
                beginTurnWaitTime = 0;
                Singleton<TurnManager>.Instance.selectDefaultUnit();
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                // Battle and action UI are shown only when the team whose turn it is has control.
                if (Singleton<TurnManager>.Instance.currentTurn.hasControl) {
                    Singleton<Battle>.Instance.displayUI();
                    UnitySingletonPersistent<BattleUI>.Instance.uiAction.showUI();
                }
                break;
            case State.SelectUnit:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                if (Singleton<UnitsManager>.Instance.playerTeam == Singleton<TurnManager>.Instance.currentTurn) {
                    // On the player's turn the camera jumps to the active unit; on another team's
                    // turn it follows the unit unless BuffManager marks it invisible.
                    Vector3 pos = Singleton<BattleLibrary>.Instance.getHexaSprite(Singleton<UnitsManager>.Instance.activeUnit.tileCoord).GetPositionTile();
                    WorldCamera.GetInstance().moveToTile(pos, true);
                } else {
                    if (!Singleton<BuffManager>.Instance.isInvisible(Singleton<UnitsManager>.Instance.activeUnit))
                        WorldCamera.GetInstance().follow(Singleton<UnitsManager>.Instance.activeUnit);
                }
                changeState(State.UnitBeginTurn);
                break;
            case State.UnitBeginTurn:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                Singleton<UnitsManager>.Instance.hideAllStats();
                changeState(State.UnitFocusMove);
                break;
            case State.UnitFocusMove:
            case State.UnitFocusAttack:
                UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.hide();

                // isEndGame already switches to Victory or Defeat when the battle is over, so
                // nothing else of this state must run.
                if (isEndGame())
                    break;

                // A unit that cannot play or has 0 PA goes straight to choosing a direction unless
                // BuffManager reports a free move for it.
                if (!activeUnit.canPlay() || activeUnit.battlePACurrent == 0) {
                    if (!Singleton<BuffManager>.Instance.hasFreeMove(activeUnit)) {
                        changeState(State.ChooseDirection);
                        break;
                    }
                }

                // While the turn has control, stats show only in attack focus; otherwise the
                // player's stats are shown.
                if (Singleton<TurnManager>.Instance.hasControl()) {
                    if (state == State.UnitFocusAttack)
                        Singleton<UnitsManager>.Instance.showAllStats();
                    else
                        Singleton<UnitsManager>.Instance.hideAllStats();
                }
                else
                    Singleton<UnitsManager>.Instance.showPlayerStats();


                Singleton<SkillManager>.Instance.resetSkill();

                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();

                // A team without control whose unit cannot move skips move focus and jumps to
                // attack focus; in every other case the AI manager receives this state.
                bool addCondition = !activeUnit.team.hasControl && !activeUnit.canMove() && state == State.UnitFocusMove;
                if (addCondition)
                    changeState(State.UnitFocusAttack);
                else
                    Singleton<IAManager>.Instance.setState(state);
                break;
            case State.UnitEnemyFocus:
                Singleton<UnitsManager>.Instance.setState(state);
                // enemyFocus must be set before entering this state.
                Singleton<TurnManager>.Instance.enemyFocus.focusEnemy();
                break;
            case State.UnitSkillSelected:
                // Drops and clears any enemy focus before the skill description is refreshed.
                if (Singleton<TurnManager>.Instance.enemyFocus != null) {
                    Singleton<TurnManager>.Instance.enemyFocus.unFocusEnemy();
                    Singleton<TurnManager>.Instance.enemyFocus = null;
                }
                UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.refreshSkill(Singleton<SkillManager>.Instance.activeSkill);

                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitSkillUsing:
                UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.hide();
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitSkillEndSelected:
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                changeState(State.UnitFocusMove);
                break;
            case State.UnitMoving:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitEndMoving:
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                Singleton<UnitsManager>.Instance.setState(state);
                changeState(State.UnitFocusMove);
                break;
            case State.UnitAttacking:
                UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.hide();
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitEndAttacking:
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                Singleton<UnitsManager>.Instance.setState(state);

                // When the AI manager does not take this state, the attack is closed by the active
                // skill's afterAttack, or by the unit's basic attack skill when no skill is
                // active.
                if (!Singleton<IAManager>.Instance.setState(state)) {
                    if (Singleton<SkillManager>.Instance.activeSkill != null)
                        Singleton<SkillManager>.Instance.activeSkill.afterAttack();
                    else if (activeUnit != null)
                        activeUnit.skillAttack.afterAttack();
                }
                break;
            case State.ChooseDirection:
                // A unit that died during its turn skips choosing a direction and ends its turn.
                if (activeUnit.isDead) {
                    changeState(State.UnitEndTurn);
                    return;
                }
                Singleton<UnitsManager>.Instance.setState(state);
                if (!Singleton<IAManager>.Instance.setState(state))
                    activeUnit.skillChooseDirection.selected();
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.ChooseDirectionEnd:
                // Only a unit of a team without control auto-selects guard, then vigilance, each
                // when the skill exists, its buff is not already on, the setup flag allows it and
                // checkUse passes; failing both, or for a controlled team, the turn ends after 0.1
                // s.
                if (!activeUnit.team.hasControl) {
                    if (activeUnit.skillGuard != null && !Singleton<BuffManager>.Instance.isGuard(activeUnit)
                        && activeUnit.units.setup.guardMod && activeUnit.skillGuard.checkUse())
                        Singleton<SkillManager>.Instance.selectSkill(activeUnit.skillGuard);
                    else
                        if (activeUnit.skillVigilance != null && !Singleton<BuffManager>.Instance.isVigilance(activeUnit)
                            && activeUnit.units.setup.vigilanceMod && activeUnit.skillVigilance.checkUse())
                        Singleton<SkillManager>.Instance.selectSkill(activeUnit.skillVigilance);
                    else
                        changeState(State.UnitEndTurn, 0.1f);
                }
                else {
                    changeState(State.UnitEndTurn, 0.1f);
                }
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitGuard:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitEndGuard:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                changeState(State.UnitEndTurn, 0.1f);
                break;
            case State.UnitVigilance:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                break;
            case State.UnitEndVigilance:
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();
                changeState(State.UnitEndTurn, 0.1f);
                break;
            case State.UnitEndTurn:
                if (isEndGame())
                    break;

                Singleton<UnitsManager>.Instance.activeUnit.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();

                Singleton<TurnManager>.Instance.unitEndTurn();
                // When the team's turn is over the team turn ends after 0.1 s; otherwise the next
                // default unit is selected.
                if (Singleton<TurnManager>.Instance.isEndTurn())
                    changeState(State.TeamEndTurn, 0.1f);
                else
                    Singleton<TurnManager>.Instance.selectDefaultUnit();
                break;
            case State.TeamEndTurn:
                // Exhaustion changes by -exhaustByTurn only at the end of the player team's turn.
                if (Singleton<TurnManager>.Instance.currentTurn == Singleton<UnitsManager>.Instance.playerTeam)
                    WorldTime.GetInstance().updateExhaust(-WorldConfig.exhaustByTurn);

                WorldCamera.GetInstance().stopFollow();
                Singleton<UnitsManager>.Instance.setState(state);
                UnitySingletonPersistent<BattleUI>.Instance.uiAction.hideUI();
                UnitySingletonPersistent<BattleUI>.Instance.updateUI();

                Singleton<TurnManager>.Instance.endTurn();

                // Runs at once, so TurnManager.endTurn has finished before the end-of-turn buffs
                // start.
                changeState(State.TeamEndTurnBuffBegin);
                break;
            case State.TeamEndTurnBuffBegin:
                Singleton<TurnManager>.Instance.endTurnUnit();
                break;
            case State.TeamEndTurnBuffEnd:
                // Half a second passes before the next team begins.
                changeState(State.TeamBeginTurn, 0.5f);
                break;
            case State.Victory:
                Singleton<Battle>.Instance.winState = Battle.BattleWinState.Win;
                UnitySingletonPersistent<BattleUI>.Instance.hideUI();
                break;
            case State.Defeat:
                Singleton<Battle>.Instance.winState = Battle.BattleWinState.Lose;
                UnitySingletonPersistent<BattleUI>.Instance.hideUI();
                break;
            case State.End:

                WorldCamera.GetInstance().stopFollow();

                // Any win state other than Lose, including Win, shows the unit recap instead of
                // the defeat screen.
                if (Singleton<Battle>.Instance.winState == Battle.BattleWinState.Lose) {
                    UnitySingletonPersistent<UIGame>.Instance.lose();
                } else {
                    UnitySingletonPersistent<BattleUI>.Instance.uiAction.hide();
                    UnitySingletonPersistent<BattleUI>.Instance.uiBattleUnit.display();
                }
                break;
            case State.EndRecap:
                // endBattle is passed as the callback of the recap's hide call rather than run
                // here.
                UnitySingletonPersistent<BattleUI>.Instance.uiBattleUnit.hide(
                    () => {
                        Singleton<Battle>.Instance.endBattle();
                    }
                );
                break;
        }
    }

    //
    public bool unitIsFocusMove() {
        if (this.currentState == State.UnitFocusMove)
            return true;
        // UnitSkillSelected counts as focus in all three focus queries unless the skill manager's
        // unfocusUnit returns true.
        if (this.currentState == State.UnitSkillSelected && !Singleton<SkillManager>.Instance.unfocusUnit())
            return true;
        return false;
    }

    public bool unitIsFocusAttack() {
        if (this.currentState == State.UnitFocusAttack)
            return true;
        if (this.currentState == State.UnitSkillSelected && !Singleton<SkillManager>.Instance.unfocusUnit())
            return true;
        return false;
    }

    public bool unitIsFocus() {
        // Either focus state counts, unlike the two queries above which each accept only their
        // own.
        if (this.currentState == State.UnitFocusMove || this.currentState == State.UnitFocusAttack)
            return true;
        if (this.currentState == State.UnitSkillSelected && !Singleton<SkillManager>.Instance.unfocusUnit())
            return true;
        return false;
    }

    //
    public bool isEndGame() {
        // check() decides whether the battle is over, but the branch below reads currentStatus,
        // and a status other than Victory or Defeat returns false; victory must be non-null, and
        // reset leaves it null.
        var isEnd = !(victory.check() == BattleVictory.Status.None);

        if (isEnd) {
            if (victory.currentStatus == BattleVictory.Status.Victory) {
                // The nested changeState runs the Victory case before this returns, so callers
                // break out of their own case.
                this.changeState(State.Victory);
                return true;
            } else if (victory.currentStatus == BattleVictory.Status.Defeat) {
                this.changeState(State.Defeat);
                return true;
            }
        }

        return false;
    }



    /// <summary>
    /// Keeps the longest wait requested since TeamBeginTurnEnd last reset it: requests of 0.3 then
    /// 0.1 leave 0.3.
    /// </summary>
    private float beginTurnWaitTime;
    public void changeBeginTurnWaitTime(float time) {
        if (this.beginTurnWaitTime < time)
            this.beginTurnWaitTime = time;
    }

    static System.Action gm;
}
