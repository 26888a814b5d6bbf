/*
 * Represents one potion slot in the battle bag. It looks up its item by itemID in the inventory,
 * shows the quantity, and on click hands the item to the shared potion skill and selects that
 * skill. updateItem refreshes the data, and updateBtn calls it and then narrows isEnabled through
 * item, battle-usability, control, state and unit-life checks. On desktop a description popup is
 * created under the button at zero scale.
 */
using UnityEngine;

public class BtnItem : Button {
	public ItemLibrary.ITEM itemID;
	public enum TYPE {
		NONE
	}
	public TYPE currentType;
	
	public UILabel qty;
	public UISprite icon;
	public Item item;
	
	public UIItemDescription windowDescription;
	
	public bool inBag = true;
	
	public override void Awake () {
		base.Awake();
		
		// Buttons start disabled and hidden until updateItem shows them.
		item = null;
		isEnabled = false;
		inBag = true;
		
		hide();
		
		initPopup();
	}
	
	public virtual void initPopup () {
		if(DeviceUtils.isDesktop()){
			GameObject go2 = Instantiate(Singleton<AssetUIStore>.Instance.prefabItemDescription) as GameObject;
			go2.transform.parent = transform;
			go2.transform.localScale = Vector3.zero;
			go2.transform.localPosition = new Vector3(7f, 16f, 0f);
			
			windowDescription = go2.GetComponent<UIItemDescription>();
		}
	}
	
	public void reset () {
		hide();
	}
	
	public void initUI () {}
	
	public void updateBtn () {
		updateItem();
		
		// The checks run from item data to battle state, and each failing check disables the
		// button and stops.
		if(item == null || item.id == ItemLibrary.ITEM.EMPTY || item.quantity == 0){
			isEnabled = false;
			return;
		}
		
		if(!ItemLibrary.canBeUseInBattle(item)){
			isEnabled = false;
			return;
		}
		
		if(!Singleton<TurnManager>.Instance.hasControl()){
			isEnabled = false;
			return;
		}	
		
		if (Singleton<BattleState>.Instance.unitIsFocus()) {
			isEnabled = true;
		} else {
			isEnabled = false;
		}
		
		// ChooseDirection re-enables the button after the focus check, as on the other action bar
		// buttons.
		if(Singleton<BattleState>.Instance.currentState == BattleState.State.ChooseDirection)
			isEnabled = true;
		
		
		if(Singleton<UnitsManager>.Instance.activeUnit != null){
			// A heal potion is blocked while the active unit is at full life, for example
			// lifeCurrent 10 of lifeMax 10.
			if(item.id == ItemLibrary.ITEM.POTION_HEAL && Singleton<UnitsManager>.Instance.activeUnit.lifeCurrent == Singleton<UnitsManager>.Instance.activeUnit.lifeMax){
				isEnabled = false;
				return;
			}
		}
	}
	
	public void updateItem () {
		item = Bag.GetInventory().get(itemID);
		
		show();
		
		// A missing or EMPTY item shows a quantity of 0 and disables the button, but the button
		// stays visible.
		if(item == null || item.id == ItemLibrary.ITEM.EMPTY){
			qty.text = "0";
			isEnabled = false;
			return;
		}else{
			// updateItem enables any real item, even one with quantity 0, and updateBtn applies
			// the stricter checks afterwards.
			isEnabled = true;
		}
		
		qty.text = item.quantity.ToString();
		
		if(DeviceUtils.isDesktop())
			windowDescription.refresh(item);
	}
	
	public override void OnClicked () {
		base.OnClicked();
		
		if ( ! isEnabled)
			return;
		
		if ( ! ItemLibrary.canBeUseInBattle(item))
			return;
		
		if(item == null || item.id == ItemLibrary.ITEM.EMPTY)
			return;
		
		// Close Bag
		if(inBag){
			UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag.bagHide();
		}else{
			UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag.updateCount();
		}
		
		// The shared potion skill is set up with the active unit and this item before it is
		// selected.
		Singleton<SkillManager>.Instance.skillPotion.character = Singleton<UnitsManager>.Instance.activeUnit;
		Singleton<SkillManager>.Instance.skillPotion.item = item;
		
		Singleton<SkillManager>.Instance.selectSkill(Singleton<SkillManager>.Instance.skillPotion, false);
	}

	public override bool popupShow () {
		if(!DeviceUtils.isDesktop())
			return false;
		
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
