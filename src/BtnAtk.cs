/*
 * Drives the attack button of the battle action bar. It shows the active unit's attack skill, its
 * expected damage, a melee or ranged sprite and the unit's action points, and a click moves the
 * battle between attack focus and move focus. updateBtn is the per-refresh entry point: it may
 * swap the skill through changeSkill, which refreshes the desktop popup and calls updateSkill.
 * Enabling is decided in order: control first, then battle state, then the skill's own checkUse.
 * On desktop, Awake creates a description popup that is shown or hidden with sounds.
 */
using UnityEngine;
using Holoville.HOTween;

public class BtnAtk : ButtonBump {
	public enum TYPE {
		ATTACK,
		ALCHEMIST
	}
	public TYPE currentType;
	
	public Skill skill;
	
	public bool isActive;
	
	public GameObject containerFight;
	public UISprite iconFight;
	public UILabel textDamage;
	
	public UIItemDescription windowDescription;
	
	public UISprite pa1;
	public UISprite pa2;
	
	public override void Awake () {
		base.Awake();
		
		// Starting with no skill means updateSkill does nothing until changeSkill supplies one.
		skill = null;
		isEnabled = false;
		isActive = false;

		initPopup();
	}
	
	public virtual void initPopup () {
		// The popup exists only on desktop, so every use of windowDescription sits behind the same
		// desktop check.
		if(DeviceUtils.isDesktop()){
			GameObject go2 = Instantiate(Singleton<AssetUIStore>.Instance.prefabItemDescription) as GameObject;
			go2.transform.parent = transform;
			go2.transform.localPosition = new Vector3(7f, 16f, 0f);
			
			windowDescription = go2.GetComponent<UIItemDescription>();
		}
	}
	
	public void reset () {
		skill = null;
	}
	
	public void initUI () {}
	
	public void updateBtn () {
		// first of all, check if you have control!
		if(!Singleton<TurnManager>.Instance.hasControl()){
			// Without control the button is disabled, and the rest, including the PA pips, is left
			// as it was.
			isEnabled = false;
			return;
		}
		
		// Entering SelectUnit rebinds the button to the active unit's attack skill.
		if(Singleton<BattleState>.Instance.currentState == BattleState.State.SelectUnit)
			changeSkill(Singleton<UnitsManager>.Instance.activeUnit.skillAttack);
		
		if (Singleton<BattleState>.Instance.unitIsFocus() || Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected) {
			isEnabled = true;
		} else {
			isEnabled = false;
		}
		
		// ChooseDirection re-enables the button even when the focus check above disabled it.
		if(Singleton<BattleState>.Instance.currentState == BattleState.State.ChooseDirection)
			isEnabled = true;
		
		updateSkill();
		
		if(Singleton<UnitsManager>.Instance.activeUnit != null){
			// battlePACurrent maps to two pips: 2 fills both, 1 fills only pa1, and any other
			// value, such as 0, empties both.
			if(Singleton<UnitsManager>.Instance.activeUnit.battlePACurrent == 2){
				pa1.spriteName = "PA_full";
				pa2.spriteName = "PA_full";
			}else if(Singleton<UnitsManager>.Instance.activeUnit.battlePACurrent == 1){
				pa1.spriteName = "PA_full";
				pa2.spriteName = "PA_empty";
			}else{
				pa1.spriteName = "PA_empty";
				pa2.spriteName = "PA_empty";
			}
		}
	}
	
	public void updateWindow () {
	}
	
	public void updateSkill () {
		if(skill == null){
			return;
		}
		
		show();
		
		updateWindow();
		
		// The skill is cast to SkillAttack here and below, so only attack skills may be assigned
		// to this button.
		StringDamage dmg = ((SkillAttack) skill).calculDamageIcon();
		// Life damage takes precedence over armor damage. For example, minDamage 3 and maxDamage 5
		// show "3-5", and equal values show one number. With neither kind of damage, the damage
		// box is hidden.
		if(dmg.life > 0){
			
			containerFight.gameObject.SetActive(true);
			
			iconFight.spriteName = "lifeBreak";
			if(dmg.minDamage == dmg.maxDamage)
				textDamage.text = dmg.minDamage.ToString();
			else
				textDamage.text  = dmg.minDamage.ToString() + "-" + dmg.maxDamage.ToString();
		}else if(dmg.armor > 0){
			
			containerFight.gameObject.SetActive(true);
			
			iconFight.spriteName = "armorBreak";
			textDamage.text = dmg.armor.ToString();
		}else{
			containerFight.gameObject.SetActive(false);
		}
		
		if(skill is SkillAttackAlchemist){
			currentType = TYPE.ALCHEMIST;
		}else{
			currentType = TYPE.ATTACK;
		}
		
		if(((SkillAttack) skill).isMelee()){
			btn.normalSprite = "skill_melee";
		}else{
			btn.normalSprite = "skill_range";
		}
		
		// The other sprites are built from the base name, so skill_melee gives skill_melee_select
		// and skill_melee_lock.
		btn.hoverSprite = btn.normalSprite + "_select";
		btn.pressedSprite = btn.normalSprite + "_select";
		btn.disabledSprite = btn.normalSprite + "_lock";
		
		// This runs after updateBtn has set isEnabled, so an attack that cannot be used disables
		// the button whatever the state allowed.
		if ( ! skill.character.skillAttack.checkUse())
			isEnabled = false;
		
		deactivateBtn();
	}
	
	public void changeSkill (Skill newSkill) {
		// Assigning the same skill again returns early, so repeated updateBtn calls in SelectUnit
		// don't refresh the popup each time.
		if(newSkill == skill)
			return;
		
		skill = newSkill;
		
		if(DeviceUtils.isDesktop())
			windowDescription.refresh(skill);
	
		updateSkill();
	}
	
	private void activeBtn () {
		if(isActive)
			return;
		
		isActive = true;
	}
	
	public void deactivateBtn () {
		deactivateBtn(false);
	}
	
	public void deactivateBtn (bool force) {
		if(!isActive)
			return;
		
		isActive = false;
	}
	
	protected override void OnHover(bool isOver) {
		if(isEnabled == false) return;
		
		base.OnHover(isOver);
		
		if(isOver)
			updateWindow();
	}
	
	protected override void OnPress (bool isDown) {
		base.OnPress(isDown);

		// After the base press handling, the scale is forced back to the base class's scaled
		// value.
		transform.localScale = scaled;
	}
	
	public override void OnClicked () {
		
		base.OnClicked();
		
		if ( ! isEnabled)
			return;
		
		// A click toggles the state: in attack focus it returns to move focus, and otherwise it
		// enters attack focus.
		if(currentType == TYPE.ATTACK){
			if(Singleton<BattleState>.Instance.unitIsFocusAttack()){
				Singleton<BattleState>.Instance.changeState(BattleState.State.UnitFocusMove);
			}else{
				Singleton<BattleState>.Instance.changeState(BattleState.State.UnitFocusAttack);
			}
		}
		
		if ( currentType == TYPE.ALCHEMIST ) {
			if ( Singleton<BattleState>.Instance.unitIsFocusAttack() )
				Singleton<BattleState>.Instance.changeState(BattleState.State.UnitFocusMove);
			else
				Singleton<BattleState>.Instance.changeState(BattleState.State.UnitFocusAttack);
		}
	}

	public override bool popupShow () {
		if(!DeviceUtils.isDesktop())
			return false;
		
		// The base check runs first, so the sound plays and the window opens only when
		// base.popupShow allows it.
		if(!base.popupShow()) return false;
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_popup_in");
		windowDescription.show();
		return true;
	}
	
	public override bool popupHide () {
		if(!DeviceUtils.isDesktop())
			return false;
		
		if(!base.popupHide()) return false;
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_popup_out");
		windowDescription.hide();
		return true;
	}
}
