/*
 * Controls the end-turn button of the battle action bar, which moves the battle to ChooseDirection
 * when clicked. updateBtn enables the button only when the player has control and a unit is
 * focused. It then chooses a mode for the active unit by priority: Wait if an auto guard or
 * vigilance buff is on, then Invisible or Guard, then Vigilance, and otherwise Wait. The chosen
 * mode goes to changeState, which sets the button sprites. initUI must run first, because it
 * fetches the UIButton that every other method uses.
 */
using UnityEngine;


public class BtnWait : MonoBehaviour {

	public enum State {
		None,
		Wait,
		Guard,
		Vigilance,
		Invisible
	}
	public State currentState;
	
	private UIButton btn;
	
	public void initUI () {
		btn = GetComponent<UIButton>();
		btn.isEnabled = false;
		
		changeState(State.Wait);
	}
	
	public void updateBtn () {
		// The button starts each update disabled, and only the focus check below turns it on.
		// Without control, the method exits before any mode change.
		btn.isEnabled = false;
		
		// first of all, check if you have control!
		if(!Singleton<TurnManager>.Instance.hasControl()){
			return;
		}	
		
		if (Singleton<BattleState>.Instance.unitIsFocus()) {
			btn.isEnabled = true;
		}
		
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		// check if unit is already in auto mode
		if(unit != null){
			// A unit that already has auto guard or auto vigilance falls back to the plain Wait
			// mode.
			if(Singleton<BuffManager>.Instance.hasGuardAuto(unit) || Singleton<BuffManager>.Instance.hasVigilanceAuto(unit)){
				changeState(State.Wait);
				return;
			}
		}
		
		// Guard
		if(unit != null && unit.skillGuard != null && !Singleton<BuffManager>.Instance.isGuard(unit) && unit.units.setup.guardMod){
			if(unit.type == BattleConfig.UnitType.Assassin && ((SkillGuardAssassin)unit.skillGuard).canInvisible){
				changeState(State.Invisible);
				return;
			}
			
			changeState(State.Guard);
			return;
		}
		
		// Vigilance
		if(unit != null && unit.skillVigilance != null && !Singleton<BuffManager>.Instance.isVigilance(unit) && unit.units.setup.vigilanceMod && unit.skillAttack.checkUse()){
			changeState(State.Vigilance);
			return;
		}
		
		// wait
		changeState(State.Wait);
	}
	
	private void changeState (State state) {
		// Passing the current state again skips reassigning the sprites.
		if(currentState == state)
			return;
		
		state = State.Wait;
		
		currentState = state;
		switch(state){
			case State.Wait :
				btn.normalSprite = "button_end_turn_wait";
				btn.hoverSprite = "button_end_turn_wait_highlighted";
				btn.pressedSprite = "button_end_turn_wait_highlighted";
				btn.disabledSprite = "button_end_turn_wait_lock";
			break;
			
			case State.Guard :
				btn.normalSprite = "button_end_turn_guard";
				btn.hoverSprite = "button_end_turn_guard_highlighted";
				btn.pressedSprite = "button_end_turn_guard_highlighted";
				btn.disabledSprite = "button_end_turn_guard_lock";
			break;
			
			case State.Vigilance :
				btn.normalSprite = "button_end_turn_vigilance";
				btn.hoverSprite = "button_end_turn_vigilance_highlighted";
				btn.pressedSprite = "button_end_turn_vigilance_highlighted";
				btn.disabledSprite = "button_end_turn_vigilance_lock";
				break;
			
			case State.Invisible :
				btn.normalSprite = "button_end_turn_invisible";
				btn.hoverSprite = "button_end_turn_invisible_highlighted";
				btn.pressedSprite = "button_end_turn_invisible_highlighted";
				btn.disabledSprite = "button_end_turn_invisible_lock";
				break;
		}
	}

	private void OnPress(bool isDown) {
		if(btn.isEnabled == false) return;
		
		if(isDown){
			// Pressing shrinks the button slightly over 0.05 s, and releasing restores full scale.
			TweenScale.Begin(this.gameObject, 0.05f, Vector3.one * 0.9833f);
		}else{
			TweenScale.Begin(this.gameObject, 0.05f, Vector3.one);
		}
	}

    public void OnClick() {
		if(btn.isEnabled == false) return;
		
		// The move to ChooseDirection is requested with a 0.2 second delay.
		Singleton<BattleState>.Instance.changeState(BattleState.State.ChooseDirection, 0.2f);
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_fight_wait", this.gameObject);
	}
}
