/*
 * Manages the player's item slots and gold on top of ItemManager. Gold lives in its own Item
 * outside the slot list, so add, get, consume and has send the GOLD id to that field and refresh
 * the bottom bar. move is the drag-and-drop entry point: it rejects forbidden slot pairs, handles
 * rune slots tied to the blacksmith's linked unit, redirects merchant moves to the shop slot, then
 * swaps contents through unplace and place. equipItem and unequipItem mirror the egg and hen into
 * MetaGame flags, which addMinutes uses to hatch the egg.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Inventory : ItemManager {
	protected enum ITEM_MOVE { CANT, DROP_INVENTORY, CAN }
	public Item gold;
	public int addonBought;
	public List<Item> itemsEquiped = new List<Item>();
	public Inventory ( ) {
	}

	/// <summary>
	/// The slots are refilled with empty items before the egg or hen is re-added, so add finds room
	/// for them. Gold starts from a zero-quantity item and then receives 1000 with INFINITE_GOLD,
	/// or 5 otherwise.
	/// </summary>
	public void init ( ) {
		items.Clear();
		itemsEquiped.Clear();
		addRowItems();
		addonBought = 0;
		gold = ItemLibrary.get(ItemLibrary.ITEM.GOLD, 0);
		if (GameConfig.INFINITE_GOLD) {
			gainGold(1000);
		} else {
			gainGold(5);
		}

		if(MetaGame.GetInstance().hasEgg) {
			add(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_EGG, 1));
		}

		if(MetaGame.GetInstance().hasHen) {
			add(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_HEN, 1));
		}
	}

	/// <summary>
	/// Gold never takes a slot and leaves id at 0. When the base add returns -1, the ground's id is
	/// returned instead. Otherwise equipItem runs, which only changes state for the egg or hen.
	/// </summary>
	public override int add(Item newItem) {
		int id = 0;

		if (newItem.id == ItemLibrary.ITEM.GOLD) {
			gainGold(newItem.quantity);
		} else {
			id = base.add(newItem);
		}

		// if new item can't be add to inventory
		if(id == -1){
			id = EventStore.GetInstance().groundAddItem(newItem);
		} else {
			equipItem(newItem);
		}
		return id;
	}
	
	/// <summary>
	/// Gold returns the single gold item whatever quantity is asked for.
	/// </summary>
	public override Item get (ItemLibrary.ITEM id, int quantity) {
		if(id == ItemLibrary.ITEM.GOLD){
			return gold;
		} else {
			return base.get(id, quantity);
		}
	}

	/// <summary>
	/// Gold is taken without checking the balance and always reports true. Other items are
	/// unequipped first, so egg or hen flags are cleared.
	/// </summary>
	public override bool consume (Item item, int quantity) {
		if(item.id == ItemLibrary.ITEM.GOLD) {
			gold.take(quantity);
			UnitySingletonPersistent<UIGame>.Instance.bottomBar.updateGold();
			return true;
		} else {
			unequipItem(item);
			return base.consume (item, quantity) ;
		}
	}
	
	protected override void addRowItems ( ) {
		for(int i = 0; i < GameConfig.nbItemInventory; i++){
			items.Add(ItemLibrary.getEmpty());
		}
	}

	/// <summary>
	/// Spends only when the full amount is available: with 3 gold, spend(5) changes nothing and
	/// returns false.
	/// </summary>
	public bool spend ( int value ) {
		if(gold.quantity >= value){
			gold.take(value);
			UnitySingletonPersistent<UIGame>.Instance.bottomBar.updateGold();
			return true;
		} else {
			return false;
		}
	}

	public void gainGold ( int nb ) {
		gold.quantity += nb;
		UnitySingletonPersistent<UIGame>.Instance.bottomBar.updateGold();
	}

	/// <summary>
	/// Caps the loss at the balance, so it never fails: with 3 gold, loseGold(10) removes 3 and
	/// returns 3. At 0 gold no effect is shown and 0 is returned.
	/// </summary>
	public int loseGold ( int nb ) {
		int goldBefore = gold.quantity;
		spend(Mathf.Min(nb, gold.quantity));
		int goldRemoved = goldBefore - gold.quantity;
		if(goldRemoved > 0){
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectLoseGold(goldRemoved));
		}
		return goldRemoved; 
	}

	/// <summary>
	/// Gold matches when the balance covers item.quantity and returns the gold item itself,
	/// otherwise null.
	/// </summary>
	public override Item has ( Item item ) {
		if(item.id == ItemLibrary.ITEM.GOLD){
			if( gold.quantity < item.quantity ){
				return null;
			} else {
				return gold;
			}

		} else {
			return base.has(item);
		}
	}

	/// <summary>
	/// Gold counts as present even at a zero balance. Other ids are found by scanning every slot.
	/// </summary>
	public bool has ( ItemLibrary.ITEM itemID ) {
		if(itemID == ItemLibrary.ITEM.GOLD) {
			return true;
		}
		foreach(Item ite in items){
			if(ite.id == itemID){
				return true;
			}
		}
		return false;
	}

	protected ITEM_MOVE canMove( UIItem source , UIItem destination , bool useDrop) {
		Item item = source.item;

		if(item == null){
			return ITEM_MOVE.CAN;
		}
		return ITEM_MOVE.CAN;
	}

	/// <summary>
	/// A shop source is ignored. In an inventory slot the quantity merges into an existing stack of
	/// the same id, unless isOnce marks the id; otherwise the item fills the slot at the
	/// destination's index.
	/// </summary>
	public void place( UIItem source , UIItem destination ) {
		Item item = source.item;
		
		if(source is UITransactionShop){ return ; }
		
		if(destination is UIInventoryItem) {
			Item item2 = Bag.GetInventory().get(item.id);
			
			if(item2 != null && !ItemLibrary.isOnce( item.id ) ){ 
				item2.give(item.quantity);
			} else {
				items[ (destination as UIInventoryItem).index ] = item;
			}
		}

		if(destination is UIInventoryGround){
			item.groundPosition = HeroStore.GetInstance().tileCoord;
			EventStore.GetInstance().groundAddItem( item );
		}

		if(destination is UITransactionShop) {
			(destination as UITransactionShop).item = item;
		}
	}

	/// <summary>
	/// Clears the first argument's slot. When the second argument is the shop nothing is cleared,
	/// so an item offered to the shop keeps its inventory slot. A ground item has its position
	/// reset to zero.
	/// </summary>
	public void unplace ( UIItem destination , UIItem from ) {
		Item item = destination.item;

		if(from is UITransactionShop){ return ; }
		
		if(destination is UIInventoryItem) {
			items[ (destination as UIInventoryItem).index ] = ItemLibrary.getEmpty();
		}
		
		if(destination is UIInventoryGround){
			EventStore.GetInstance().groundRemoveItem( item );		
			item.groundPosition = Vector3.zero;
		}

		if(destination is UITransactionShop) {
			UnitySingletonPersistent<UIGame>.Instance.transactions.buy.shop.item = null;
		}
	}
	
	public bool move ( UIItem source_ , UIItem destination_ ) {
		UIItem source = source_;
		UIItem destination = destination_;

		if(source == null || destination == null){ return false; }
		if(source.item == null){ return false; }
		if(canMove(source, destination, false) == ITEM_MOVE.CANT){ return false; }

		if(source is UIInventoryItem) {
			(source as UIInventoryItem).cadre.spriteName = "item_slot_cadre";
				}
		
		if(source is UIInventoryRuneUnlocked && destination is UIInventoryRuneUnlocked) {
			return false;
		} else if(source is UIInventoryRuneUnlocked && destination is UIInventoryGround) {
			return false;
		} else if(source is UIInventoryGround && destination is UIInventoryRuneUnlocked) {
			return false;
		} else if(source is UIBlacksmithCraft && destination is UIInventoryGround) {
			return false;
		} else if(source is UIBlacksmithCraft && destination is UIInventoryItem) {
			return false;
		} else if(source is UIInventoryRuneUnlocked && destination is UIInventoryItem) {

			if(Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.MERCENARY)) { return false; }
			
			if(destination.item == null ||  destination.item.id == ItemLibrary.ITEM.EMPTY) {
				//echange item d'un unlocked rune à un emplacement vide

				Unit linkedUnit = UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.linkedUnit;
				
				// The rune is unequipped from the blacksmith's linked unit, and execution then
				// falls through to the shared swap below rather than returning.
				UIInventoryRuneUnlocked runeUnlockSource = ((UIInventoryRuneUnlocked)source);
				runeUnlockSource.stuff.unequip(linkedUnit, runeUnlockSource.indexRune);
				runeUnlockSource.refresh();

			} else {
				return false;
			}
		} else if(source is UIInventoryItem && destination is UIInventoryRuneUnlocked) {
			if(Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.MERCENARY)) { return false; }
			
			//echange item d'inventaire à un unlocked rune
			UIInventoryRuneUnlocked runeUnlock = (UIInventoryRuneUnlocked)destination;
			Item currentInlockRune = runeUnlock.getRuneAt(runeUnlock.indexRune);
			Unit linkedUnit = UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.linkedUnit;

			// Equipping works on copies of the source item. Any rune already in place is
			// unequipped first and then written into the source slot, so the two trade places.
			// Execution then continues into the shared swap steps.
			if(runeUnlock.stuff.canEquip(new Item(source.item))) {
				if(currentInlockRune != null && currentInlockRune.id !=  ItemLibrary.ITEM.EMPTY ) {
					runeUnlock.stuff.unequip(linkedUnit, runeUnlock.indexRune);
				}
				if(runeUnlock.stuff.equip(linkedUnit, new Item(source.item), runeUnlock.indexRune)) {
					items[ source.index ] = (currentInlockRune == null ||  currentInlockRune.id ==  ItemLibrary.ITEM.EMPTY ) ? ItemLibrary.getEmpty() : currentInlockRune;		
					source.refresh();
					(destination as UIInventoryRuneUnlocked).equiped();
				} else {
					return false;
				}
			} else {
				return false;
			}
		}
		
		// Any move touching a merchant item is redirected to the buy shop slot. The state becomes
		// BUY when the item comes from the merchant and SELL otherwise.
		if(source is UIMerchantItem || destination is UIMerchantItem) {
			destination = UnitySingletonPersistent<UIGame>.Instance.transactions.buy.shop;
		}
		
		if(destination is UITransactionShop) {
			if(source is UIMerchantItem) {
				UnitySingletonPersistent<UIGame>.Instance.transactions.state = UITransactions.STATE.BUY;
			} else {
				UnitySingletonPersistent<UIGame>.Instance.transactions.state = UITransactions.STATE.SELL;
			}
		}

		// An occupied destination is displaced. A DROP_INVENTORY answer sends it to the first free
		// slot, if one exists, instead of back to the source.
		Item toSwap = destination.item;
		UIItem slotInventory = null;
		
		if(toSwap != null && toSwap.id != ItemLibrary.ITEM.EMPTY ){ 
			ITEM_MOVE dropType = canMove(destination, source, true) ;
			if(dropType == ITEM_MOVE.CANT){ return false; }
			if(dropType == ITEM_MOVE.DROP_INVENTORY){
				
				int index = getFreeItemSlot();
				if(index != -1){ slotInventory = UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.slotsItems[index]; }
			}
		}
		
		// Both slots are emptied before any placement so the two items don't overwrite each other.
		// The displaced item is not put back when the destination is the shop.
		unplace(source, destination);
		if(toSwap != null && toSwap.id != ItemLibrary.ITEM.EMPTY) {
			unplace(destination, source);
		}
		place(source, destination);
		
		if(toSwap != null && toSwap.id != ItemLibrary.ITEM.EMPTY && !(destination is UITransactionShop)) {
			if(slotInventory != null) {
				place(destination, slotInventory);
			} else {
				place(destination, source);
			}
		}

		// Moving into an inventory slot from elsewhere equips and moving out unequips; moves
		// involving the shop skip this.
		bool calculateEquipment = true;
		if(destination is UITransactionShop || source is UITransactionShop) {
			calculateEquipment = false;
		}
		if(calculateEquipment) {
			if(!(source is UIInventoryItem) && destination is UIInventoryItem) {
				equipItem(source.item);
			}
			if(source is UIInventoryItem && !(destination is UIInventoryItem)) {
				unequipItem(source.item);
			}
		}
		
		refreshUI(source, destination , slotInventory );
		return true;
	}
	
	/// <summary>
	/// Focus moves to the destination's description when an item arrives in the inventory, or to
	/// the first item after a drop on the ground.
	/// </summary>
	private void refreshUI(UIItem source ,UIItem destination , UIItem slotInventory ) {
		Singleton<UIWindowManager>.Instance.refreshWindows();

		if(destination is UIInventoryItem) {
			UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.showDescription(destination as UIInventoryItem);
		}

		if(source is UIInventoryItem && destination is UIInventoryGround) {
			UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.showFirstItem();
		}

		source.refresh();
		destination.refresh();
		
		if(slotInventory != null){
			slotInventory.refresh();
		}
	}

	public void equipItem ( Item item ) {
		if(item.id == ItemLibrary.ITEM.UNIQUE_EGG){
			MetaGame.GetInstance().hasEgg = true;
		}
		if(item.id == ItemLibrary.ITEM.UNIQUE_HEN) {
			MetaGame.GetInstance().hasHen= true;
		}
		return 	;
	}

	/// <summary>
	/// Losing the egg also resets its timer to 0, so a recovered egg counts from zero again.
	/// </summary>
	public void unequipItem ( Item item ) {
		if(item.id == ItemLibrary.ITEM.UNIQUE_EGG){
			MetaGame.GetInstance().hasEgg = false;
			MetaGame.GetInstance().timeEgg = 0;
		}
		if(item.id == ItemLibrary.ITEM.UNIQUE_HEN) {
			MetaGame.GetInstance().hasHen= false;
		}
		return ;
	}

	/// <summary>
	/// While the egg is held its timer grows by nbMinutes. Only a total strictly above timeEggEclot
	/// hatches it: with a threshold of 100, 100 waits and 101 hatches, consuming the egg, adding a
	/// hen and unlocking the achievement.
	/// </summary>
	public void addMinutes ( int nbMinutes ) {
		Item egg = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_EGG);
		if(egg != null && egg.id != ItemLibrary.ITEM.EMPTY ) {
			MetaGame.GetInstance().timeEgg += nbMinutes;
			if(MetaGame.GetInstance().timeEgg > WorldConfig.timeEggEclot) {
				UINotificationUnlock.add(ItemLibrary.getItemSetup(egg.id).icon, TextManager.GetText("item_special_egg_notification"), 10f);
				consume(egg);
				add(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_HEN, 1));
				Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_EGG");
			}
		}
	}
}
