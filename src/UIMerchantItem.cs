/*
 * One merchant slot, tied by its index to the linked merchant's item list. Refreshing pads that
 * list with empty items, shows the buy cost only for a real item, and hides the slot when it holds
 * nothing. Pressing the slot shows its description and moves its item into the buy panel's shop
 * slot.
 */
using UnityEngine;

public class UIMerchantItem : UIItem {


	// METHOD
	public override void refresh(){

		// Insert new item remover it not available
		if(UnitySingletonPersistent<UIGame>.Instance.transactions.merchant.items.Count <= index){
			UnitySingletonPersistent<UIGame>.Instance.transactions.merchant.items.Add(ItemLibrary.getEmpty());
		}

		item = UnitySingletonPersistent<UIGame>.Instance.transactions.merchant.items[index];

		if(item.id != ItemLibrary.ITEM.EMPTY){
			cost.gameObject.SetActive(true);
			cost.text = ItemLibrary.getBuyCost(item.id).ToString();
		}else{
			cost.gameObject.SetActive(false);
		}

		base.refresh();
	}

	public override void noItem(){
		// An empty slot hides its whole object; UIMerchant.refresh reactivates it before the next
		// refresh.
		this.gameObject.SetActive(false);
	}

	public override void hasItem(){
		this.gameObject.SetActive(true);
	}

	// INTERACTION ---
	// --- DETECTION
	protected void OnDrop(GameObject drag){
		UIItem dragable = drag.GetComponent<UIItem>();
		Bag.GetInventory().move(dragable, this);
	}

	protected override void OnHover(bool isOver){
		

	}

	protected override void OnPress(bool isDown){ 
		base.OnPress(isDown);
		if(isDown){
			// The description is shown before the move, while this slot still holds the item.
			UnitySingletonPersistent<UIGame>.Instance.merchantWindow.showDescription(this);
			Bag.GetInventory().move(this, UnitySingletonPersistent<UIGame>.Instance.transactions.buy.shop);
		}

	}
}
