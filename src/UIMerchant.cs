/*
 * Drives the merchant window. On wake it builds a row of four item slots, and each slot reads the
 * linked merchant's item list at its own index. World map states either hide the window or open
 * it. Opening makes the shared buy panel background tall, and a delayed tween shrinks it once the
 * show animation ends. Showing picks the first non-empty slot and moves its item into the buy
 * panel's shop slot. When hiding finishes, the shop slot is emptied and any event linked to the
 * transaction is dispatched and then cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIMerchant : UIWindow {
	// VARIABLE DECLARATION
	public GameObject prefabItem = null;
	public GameObject containerItems = null;
	[System.NonSerialized]
	public List<UIMerchantItem> slotsItems;
	public UIMerchantBtnOk btnOk = null;
	public UIItemDescriptionFull description = null;

	// MONOBEHAVIOUR
	private void Awake(){

		// ITEM INSTANTIATION
		slotsItems = new List<UIMerchantItem> ();
		// nItem counts across both loops, so the slots get indices 0 to 3. With one row of four
		// columns, slot j sits at x = j*80; for example, index 2 lands at (160, 0).
		int nItem = 0;
		for (int i=0; i<1; i++){
			for (int j=0; j<4; j++){
				GameObject item = NGUITools.AddChild (containerItems, prefabItem);
				item.transform.parent = containerItems.transform;
				item.transform.localScale = Vector3.one;
				Vector3 itemPosition = new Vector3 (j*80, -i*80.0f, 0.0f);
				item.transform.localPosition = itemPosition;
				UIMerchantItem ui_item = item.GetComponent<UIMerchantItem>();
				ui_item.index = nItem;
				slotsItems.Add(ui_item);
				++nItem;
			}
		}

		// BTN
		btnOk.label.text = TextManager.GetText("event_choice_leave");
	}

	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
			// A new game drops any pending linked event so that a later hideEnd cannot dispatch
			// it.
			UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked = null;
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.MerchantOpen:
			this.open();
			break;
		}
	}

	public override void open(){
		base.open ();

		UISprite spriteShop = UnitySingletonPersistent<UIGame>.Instance.transactions.buy.background;  
		// The background jumps straight to height 500 here. displayEtals later tweens it down to
		// 126 after the show ends.
		spriteShop.height = 500;
	}

	public override void show(WORLDUI_ANCHOR anchor, float delay){
		base.show (anchor, delay);

		// Visu
		this.showFirstItem();

		// Control
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameMerchant);

		// Auto show end sub window
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.description.hideUse();
	}

	protected override void showEnd(){
		base.showEnd ();	
		// Called by name after 0.25 s, so renaming displayEtals without updating this string stops
		// the call.
		this.Invoke ("displayEtals", 0.25f);
	}	

	protected override void hideEnd(){
		base.hideEnd();

		UnitySingletonPersistent<UIGame>.Instance.transactions.clearShops ();

		// Linked event validation
		if (UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked != null) {      
			// The event is cleared after dispatch so that a second hide cannot dispatch it again.
			EventStore.GetInstance().dispatch(UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked);
			UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked = null;
		}
	}

	private void displayEtals(){
		UISprite spriteShop = UnitySingletonPersistent<UIGame>.Instance.transactions.buy.background;  
		TweenParms parms = new TweenParms ();
		parms.Prop ("height", 126);
		parms.Ease (EaseType.EaseInOutBack);
		// Over 0.75 s the height goes from its current value (500 after open) to 126, with an
		// overshooting ease.
		HOTween.To (spriteShop, 0.75f, parms);
	}

	// METHOD
	public override void refresh(){
		// Every slot is reactivated first because UIMerchantItem.noItem may have hidden it; the
		// slot's own refresh then decides its visibility again.
		foreach (UIMerchantItem uiItem in slotsItems) {
			uiItem.gameObject.SetActive(true);
			uiItem.refresh();
		}

		// Transactions
		UnitySingletonPersistent<UIGame>.Instance.transactions.refresh ();
	}

	/// <summary>
	/// Stops at the first slot that holds a real item. If every slot is null or empty, the
	/// description stays hidden and nothing moves.
	/// </summary>
	public void showFirstItem(){
		description.gameObject.SetActive(false);
		foreach (UIMerchantItem uiItem in slotsItems) {
			if(uiItem.item != null && uiItem.item.id != ItemLibrary.ITEM.EMPTY){
				showDescription(uiItem);
				Bag.GetInventory().move(uiItem, UnitySingletonPersistent<UIGame>.Instance.transactions.buy.shop);
				return;
			}
		}
	}

	public void showDescription(UIMerchantItem uiItem){
		if(uiItem == null || uiItem.item == null || uiItem.item.id == ItemLibrary.ITEM.EMPTY){
			return;
		}
		description.gameObject.SetActive(true);
		description.refresh (uiItem);

		foreach (UIMerchantItem item in this.slotsItems) {
			// Kills the bobbing tween on every icon and recentres it, so only the chosen slot's
			// icon animates.
			HOTween.Kill(item.icon.transform);
			item.icon.transform.localPosition = Vector3.zero;
		}		
		TweenParms parms = new TweenParms ();			
		parms.Prop ("localPosition", new Vector3(0.0f, 16.0f, 0.0f));
		parms.Ease (EaseType.EaseOutSine);
		// With -1 loops and Yoyo, the icon bobs 16 units up and back every 0.3 s until the tween
		// is killed.
		parms.Loops (-1, LoopType.Yoyo);
		HOTween.To(uiItem.icon.transform, 0.3f, parms);

	}
}
