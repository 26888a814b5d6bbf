/*
 * Runs the potion bag of the battle action bar. The bag button shows how many battle-usable
 * potions there are and opens or closes a scaled container of item buttons. Start binds each item
 * button to a fixed list of potion ids by position, then initUI fills the counts and hides the
 * container. Opening unselects any skill, returns the battle to SelectUnit and switches controller
 * navigation to the potion interface, and closing restores the skill bar interface. isDisplay
 * changes only when the open or close tween finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class BtnBag : ButtonBump {
	
	public GameObject containerBag;
	public UILabel nbItemsAvailable;
	public bool isDisplay;
	public List<BtnItem> btnItems = new List<BtnItem>();
	
	public override void Start () {
		base.Start();

		// Keyboard or controller navigation starts on the first item button and reuses the targets
		// of its existing NGUIKeyNavigation.
		BtnItem btnItem1 = btnItems[0].GetComponent<BtnItem>();
		
		btnItem1.gameObject.AddComponent<NGUIKeyStartNavigation>()
			.setActiveUI(btnItem1.GetComponent<NGUIKeyNavigation>().activeUI)
				.setOtherActiveUI(btnItem1.GetComponent<NGUIKeyNavigation>().otherActiveUI)
					.init();
		
		// Buttons match these ids by position: the first button gets POTION_HEAL, the second
		// POTION_PA, and so on.
		List<ItemLibrary.ITEM> itemIds = new List<ItemLibrary.ITEM>();
		itemIds.Add(ItemLibrary.ITEM.POTION_HEAL);
		itemIds.Add(ItemLibrary.ITEM.POTION_PA);
		itemIds.Add(ItemLibrary.ITEM.POTION_STRENGTH);
		itemIds.Add(ItemLibrary.ITEM.POTION_SPEED);
		itemIds.Add(ItemLibrary.ITEM.POTION_INVISIBILITY);
		itemIds.Add(ItemLibrary.ITEM.POTION_AGILITY);
		itemIds.Add(ItemLibrary.ITEM.POTION_ROBUSTNESS);
		
		int i = 0;
		foreach(BtnItem btnItem in btnItems) {
			btnItem.itemID = itemIds[i];
			btnItem.icon.spriteName = ItemLibrary.getIcon(btnItem.itemID);
			btnItem.icon.MakePixelPerfect();
			btnItem.icon.transform.localScale = Vector3.one * 0.8f;
			i++;
			btnItem.updateBtn();
		}
		
		initUI();
	}
	
	public void reset () {
		bagHide();
		
		foreach(BtnItem btnItem in btnItems)
			btnItem.reset();
	}
	
	public void initUI () {
		setupBag();
		isDisplay = false;
		containerBag.gameObject.SetActive(false);
	}
	
	public void setupBag () {
		foreach(BtnItem btnItem in btnItems)
			btnItem.updateItem();
		
		updateCount();
	}
	
	public void updateCount () {
		// Quantities are summed only for items usable in battle, so 2 heal potions and 1 speed
		// potion show 3. A total of 0 disables the button.
		int count = 0;
		foreach(BtnItem btnItem in btnItems) {
			if(ItemLibrary.canBeUseInBattle(btnItem.item))
				count += btnItem.item.quantity;
		}
		
		nbItemsAvailable.text = count.ToString();
		isEnabled = count == 0 ? false : true;
	}
	
	public void updateBtn () {
		if(!Singleton<TurnManager>.Instance.hasControl()){
			isEnabled = false;
			bagHide();
			return;
		}	
		
		if (Singleton<BattleState>.Instance.unitIsFocus()) {
			isEnabled = true;
		} else {
			isEnabled = false;
			bagHide();
		}	
		
		if(Singleton<BattleState>.Instance.currentState == BattleState.State.ChooseDirection)
			isEnabled = true;
			
		// updateCount sets isEnabled from the count alone, so the state-based result is saved and
		// combined with it. The button is enabled only if the state allows it and the count is
		// non-zero.
		bool enabledByState = isEnabled;
		updateCount();
		isEnabled = isEnabled && enabledByState;
	}
	
	protected override void OnPress(bool isDown) {
		// Presses while disabled are ignored, and otherwise only isPress is tracked, without the
		// base press handling.
		if(isEnabled == false) return;

		if(isDown){
			isPress = true;
		}else{
			isPress = false;
		}
	}
	
	public override void OnClicked () {
		base.OnClicked();
		
		if ( ! isEnabled)
			return;
		
		toggleBag();
	}
	
	public void toggleBag () {
		// The container's active flag picks the direction, while bagShow and bagHide check
		// isDisplay. During the open tween the container is active but isDisplay is still false,
		// so a toggle then does nothing.
		if(containerBag.gameObject.activeSelf){
			bagHide();
		}else{
			bagShow();
		}
	}
	
	public bool bagShow () {
		if(isDisplay)
			return false;
		
		// Opening the bag cancels any selected skill and its description, and forces SelectUnit
		// before the UI refresh so the action bar shows the unselected state.
		Singleton<SkillManager>.Instance.unselectSkill();
		
		UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.hide();
		Singleton<BattleState>.Instance.changeState(BattleState.State.SelectUnit);
		
		BattleUI.Instance.updateUI();
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattlePotion);
		
		foreach(BtnItem btnItem in btnItems)
			btnItem.updateBtn();
		
		containerBag.gameObject.SetActive(true);
		// The container grows from zero to full scale over 0.15 s. isDisplay becomes true only
		// when the tween finishes.
		containerBag.transform.localScale = Vector3.zero;
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutSine);
		parms.OnComplete(() => {
			isDisplay = true;
		});
		HOTween.To(containerBag.transform, 0.15f, parms);
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_fight_inventory_open", this.gameObject);
		
		return true;
	}
	
	public bool bagHide () {
		if( ! isDisplay)
			return false;
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattleSkillBar);
		
		// The close tween shrinks the container to zero in 0.1 s, and only then deactivates it and
		// clears isDisplay.
		containerBag.transform.localScale = Vector3.one;
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.zero);
		parms.Ease(EaseType.EaseInSine);
		parms.OnComplete(() => {
			containerBag.gameObject.SetActive(false);
			isDisplay = false;
		});
		HOTween.To(containerBag.transform, 0.1f, parms);
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_fight_inventory_close", this.gameObject);
		
		return true;
	}
}
