/*
 * Shared buy/sell panel used by the merchant window. UITransactions holds the linked merchant, the
 * pending event and the BUY/SELL state. refreshShops redraws the shop slot and the merchant's
 * gold, and enables the shop button only when the trade can happen. validTransaction moves gold
 * and one unit of the item between bag and merchant, clears the slot when the item's quantity hits
 * zero, and refreshes every window. The shop slot accepts dropped items other than gold, shows the
 * buy or sell cost depending on state, and a double click empties it.
 */
using UnityEngine;

public class UITransaction : MonoBehaviour {
	public UISprite background = null;
	public UITransactionShop shop = null;
	public UITransactionBtnShop btnShop = null;
	public UILabel gold = null;
}

public class UITransactionBtnShop: Button {

	// INTERACTION ---
	protected override void clickSound (){
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_loot", this.gameObject);
	}

	public override void OnClicked(){
		base.OnClicked();
		if(!isEnabled){
			return;
		}	
		UnitySingletonPersistent<UIGame>.Instance.transactions.validTransaction ();
	}
}

public class UITransactionShop : UIItem {
	// METHOD
	public override void refresh(){
		base.refresh ();

		// Visu
		if(item != null && item.id != ItemLibrary.ITEM.EMPTY){
			// A trade always moves a single unit, so the quantity reads x1 whatever the stack
			// size.
			qty.text = "x1";
		}

		// Display "buy" or "sell" cost
		if(item != null && item.id != ItemLibrary.ITEM.EMPTY){
			cost.gameObject.SetActive(true);
			// In state NONE neither branch runs, so the cost stays visible with its previous text.
			if(UnitySingletonPersistent<UIGame>.Instance.transactions.state == UITransactions.STATE.BUY){
				cost.text = ItemLibrary.getBuyCost(item.id).ToString();
			}
			if(UnitySingletonPersistent<UIGame>.Instance.transactions.state == UITransactions.STATE.SELL){
				cost.text = ItemLibrary.getSellCost(item.id).ToString();
			}
		}else{
			cost.gameObject.SetActive(false);
		}
	}

	// INTERACTION ---
	// --- DETECTION
	protected void OnDrop(GameObject drag){
		UIItem dragable = drag.GetComponent<UIItem>();
		if(dragable == null){
			return;
		}
		// Gold cannot be dropped into the shop; other items go through the inventory's move.
		if(dragable.item != null && dragable.item.id == ItemLibrary.ITEM.GOLD){
			return;
		}
		Bag.GetInventory().move(dragable, this);
	}

	protected override void OnDrag(Vector2 delta){
		this.popupHide ();
	}

	protected void clear(){
		UnitySingletonPersistent<UIGame>.Instance.transactions.clearShops ();
	}

	public void OnDoubleClick(){
		this.clear ();
	}
}

public class UITransactions: MonoBehaviour {

	// ENUM
	public enum STATE{
		NONE,
		BUY,
		SELL
	}

	// DECLARATION
	public UITransaction buy = null;

	public Merchant merchant;
	public HexaEvent evtLinked;
	public UITransactions.STATE state;

	public void linkMerchant(Merchant merchant_){
		this.merchant = merchant_;
	}

	// METHODS
	
	public void refresh(){
		this.refreshShops ();
	}

	public void clearShops(){
		// Nulling the item and refreshing also disables the shop button, through the null check in
		// refreshShops.
		this.buy.shop.item = null;
		this.refreshShops ();
	}

	public void refreshShops(){
		this.buy.shop.refresh ();
		// A merchant must already be linked, because its gold is read here on every refresh.
		this.buy.gold.text = this.merchant.gold.quantity.ToString ();

		// The button starts enabled; each failing check below disables it and returns.
		this.buy.btnShop.isEnabled = true;
		if(this.buy.shop.item == null){ // Disable if shop has no items
			this.buy.btnShop.isEnabled = false;
			return ;
		}
		if(this.state == STATE.BUY){ // Disbable if shop item too expensive
			if(Bag.GetInventory().getFreeItemSlot() == -1){ // Bag has no free space
				// With a full bag, a purchase stays possible only when the bag already holds that
				// item id and the item is not marked once.
				if(!Bag.GetInventory().has(this.buy.shop.item.id) || ItemLibrary.isOnce(this.buy.shop.item.id)){
					this.buy.btnShop.isEnabled = false;
					return ;
				}
			}
			// For example, 30 gold in the bag against a buy cost of 50 disables the button.
			if(Bag.GetInventory().gold.quantity < ItemLibrary.getBuyCost(this.buy.shop.item.id)){
				this.buy.btnShop.isEnabled = false;
				return ;
			}
		}
		if(this.state == STATE.SELL){ // Disable if merchant can't afford item
			if(this.merchant.gold.quantity < ItemLibrary.getSellCost(this.buy.shop.item.id)){
				this.buy.btnShop.isEnabled = false;
				return ;
			}
		}
	}

	public void validTransaction(){
		if(this.state == STATE.BUY){
			// Buy
			Bag.GetInventory().spend(ItemLibrary.getBuyCost(this.buy.shop.item.id));
			this.merchant.gold.quantity += ItemLibrary.getBuyCost(this.buy.shop.item.id);

			// Insert
			Item itemAdded =  new Item(this.buy.shop.item);
			itemAdded.quantity = 1;
			Bag.GetInventory().add(itemAdded);
			this.merchant.consume(this.buy.shop.item, 1);

			// Achievement
			if(this.merchant.type == EventMerchant.MERCAHNT_TYPE.THIEF_MERCHANT){
				Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_DEAL");
			}
		}
		if(this.state == STATE.SELL){
			// Sell
			Bag.GetInventory().gainGold(ItemLibrary.getSellCost(this.buy.shop.item.id));
			this.merchant.gold.quantity -= ItemLibrary.getSellCost(this.buy.shop.item.id);

			// Remove
			Bag.GetInventory().consume(this.buy.shop.item, 1);

			// If no more item, refresh inventory
			if(this.buy.shop.item.quantity <= 0){
				UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.refresh ();
				UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.showFirstItem();
			}
		}

		// Applies to both states: the slot is cleared only when the shop item's quantity is
		// exactly zero.
		if(this.buy.shop.item.quantity == 0){
			this.clearShops ();
		}

		// Every window is refreshed so that gold, stock and slots match the new totals.
		Singleton<UIWindowManager>.Instance.refreshWindows();
	}
}
