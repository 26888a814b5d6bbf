/*
 * Acts as the persistent hub for the battle screen: it holds the banner, end screen, unit panels,
 * action bar and skill/item description, and passes reset, init and update calls on to them.
 * World-map and guild state changes call setState to hide the panel. Battle flow calls displayUI
 * to show it, updateUI on each refresh, and hideUI once a result is known. isDisplay makes
 * displayUI run its setup only once until reset clears the flag.
 */
using UnityEngine;
using Holoville.HOTween;

public class BattleUI : UnitySingletonPersistent<BattleUI> {
	public UICamera cameraUI;
	public UIWidget battlePanel;
	public UIBattleBanner uiBattleBanner;
	public UIBattleEnd uiBattleEnd;
	public UIBattleUnit uiBattleUnit;
	public UIAction uiAction;
	public UIUnitInfo uiUnitActive;
	public UIBattleDescriptionSkillItem descriptionSkillItem;
	
	public bool isDisplay;
	
	void Start () {
		// The battle panel starts hidden, and displayUI is what turns it on.
		battlePanel.gameObject.SetActive(false);
	}
	
	public void reset () {
		// Clearing isDisplay lets the next displayUI call run its setup again.
		isDisplay = false;
		
		uiAction.reset();
		uiUnitActive.reset();
		uiBattleUnit.reset();
		uiBattleBanner.reset();
		uiBattleEnd.reset();
	}

	public NGUIKeyCursor controllerCursor;

	
	public void initUI () {
		uiUnitActive.initUI();
		uiAction.initUI();
	}
	
	public void setState (WorldMapState.State state) {
		switch(state){
			case WorldMapState.State.InitGame : 
				hide();
				break;
			case WorldMapState.State.EndMap :
				hide();
				break;
		}
	}
	
	public void setState (GuildState.State state) {
		switch(state){
			case GuildState.State.Begin :
				hide();
				// Guild Begin also deactivates these child widgets themselves, and displayUI does
				// not reactivate them.
				uiUnitActive.gameObject.SetActive(false);
				uiBattleUnit.gameObject.SetActive(false);
				uiBattleBanner.gameObject.SetActive(false);
				uiBattleEnd.gameObject.SetActive(false);
				break;
		}
	}

	public void OnZoom () {
		WorldCamera.GetInstance().toggleMultiplier();
	}
	
	public void displayUI () {
		if(isDisplay)
			return;
		
		battlePanel.gameObject.SetActive(true);
		
		// show gauge exhaust
		UIGame.Instance.topBar.gaugeExhaust.gameObject.SetActive(true);
		
		uiAction.displayUI();
		
		isDisplay = true;
	}
	
	public void hideUI () {
		// The tutorial bar gets the current battle state before the result is checked.
		UIGame.Instance.topBar.battleTuto.setState(Singleton<BattleState>.Instance.currentState);
		
		// On a win the battle moves to End, after a one second delay.
		if (Singleton<Battle>.Instance.winState == Battle.BattleWinState.Win)
			Singleton<BattleState>.Instance.changeState(BattleState.State.End, 1f);
		
		// On a loss the defeat screen plays first, and the move to End happens only from its
		// completion callback. Any win state other than Win or Lose changes nothing here.
		if(Singleton<Battle>.Instance.winState == Battle.BattleWinState.Lose)
			uiBattleEnd.display(UIBattleEnd.TYPE.DEFEAT, () => {
				Singleton<BattleState>.Instance.changeState(BattleState.State.End);
			});
	}
	
	public void hide () {
		battlePanel.gameObject.SetActive(false);
		
		uiAction.containerEnemies.gameObject.SetActive(false);
	}
	
	public void unitDead (HexaBattleUnit unit) {
		uiUnitActive.unitDead(unit);
	}
	
	public void updateUI () {
		// The turn banner appears only in TeamBeginTurn. Its callback moves the battle to
		// TeamBeginTurnEndUI, so the turn goes on only after the banner finishes.
		if(Singleton<BattleState>.Instance.currentState == BattleState.State.TeamBeginTurn){
			
			if(Singleton<TurnManager>.Instance.currentTurn == Singleton<UnitsManager>.Instance.playerTeam) {
				uiBattleBanner.display(UIBattleBanner.TYPE.PLAYER_TURN, () => {
					Singleton<BattleState>.Instance.changeState(BattleState.State.TeamBeginTurnEndUI);
				});
			}
			else{
				uiBattleBanner.display(UIBattleBanner.TYPE.ENEMY_TURN, () => {
					Singleton<BattleState>.Instance.changeState(BattleState.State.TeamBeginTurnEndUI);
				});
			}
		}
		
		// The action bar and active-unit panel refresh on every call, whatever the state.
		uiAction.updateUI();
		uiUnitActive.updateUI();
	}
	
	public void refreshUI () {}
}
