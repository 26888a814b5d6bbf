using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// One bag slot, bound by index to an entry of the bag's item list. Details show in the inventory
/// window's description panel rather than in a popup.
/// </summary>
public class UIInventoryItem : UIItem {

	// METHOD
	public override void refresh(){
		// Inventory writes items[index] and then refreshes the slot, so the item is read again
		// from the bag here.
		Inventory inventory = Bag.GetInventory();
		if(index >= 0 && index < inventory.items.Count){
			item = inventory.items[index];
		}else{
			item = null;
		}

		base.refresh();
	}

	public override bool canOpenWindow(){
		return false;
	}

	// INTERACTION ---
	// --- DETECTION
	protected void OnDrop(GameObject drag){
		// Dropping an item on a bag slot hands the move to the bag. That call decides whether the
		// move is allowed.
		if(drag == null){
			return;
		}
		UIItem dragable = drag.GetComponent<UIItem>();
		Bag.GetInventory().move(dragable, this);
	}

	protected override void OnHover(bool isOver){
		// Only the sound: no popup, the description panel shows the item.
		hoverSound(isOver);
	}

	protected override void OnDrag(Vector2 delta){
		// The selected icon bounces; the bounce is stopped so the icon can follow the pointer.
		HOTween.Kill(icon.transform);
		base.OnDrag(delta);
	}

	protected override void OnPress(bool isDown){
		base.OnPress(isDown);
		if(isDown && item != null && item.id != ItemLibrary.ITEM.EMPTY){
			UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.showDescription(this);
			// With the merchant open, pressing a bag slot puts the item on the counter to sell it,
			// as pressing a stock slot does to buy.
			if(Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.MERCHANT)){
				Bag.GetInventory().move(this, UnitySingletonPersistent<UIGame>.Instance.transactions.buy.shop);
			}
		}
	}
}
