using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

/// <summary>
/// Inventory window. Shows the bag as a grid of slots, slot i standing for bag index i, the ground
/// slots of the hero's tile and the full description of the selected item.
/// </summary>
public class UIInventory : UIWindow {
	// VARIABLE DECLARATION
	public GameObject prefabItem = null;
	public GameObject containerItems = null;
	[System.NonSerialized]
	public List<UIInventoryItem> slotsItems;
	public List<UIInventoryGround> slotsGround = new List<UIInventoryGround>();
	public UIItemDescriptionFull description = null;
	/// <summary>
	/// Last slot pressed, set by UIItem.OnPress: the source of the current drag or controller pick.
	/// </summary>
	[System.NonSerialized]
	public UIItem itemDragged;
	[System.NonSerialized]
	private UIInventoryItem itemSelected;

	// MONOBEHAVIOUR
	private void Awake(){
		window = UIWindowManager.WORLDUI_WINDOWS.INVENTORY;

		// ITEM INSTANTIATION
		// Rows of four slots, 80 units apart, as many as the bag holds. Slot index matches the bag's
		// item list index, so Inventory can write items[index] and refresh the slot.
		slotsItems = new List<UIInventoryItem> ();
		for (int nItem=0; nItem<GameConfig.nbItemInventory; nItem++){
			GameObject item = NGUITools.AddChild (containerItems, prefabItem);
			item.transform.localPosition = new Vector3 ((nItem%4)*80, -(nItem/4)*80.0f, 0.0f);
			UIInventoryItem ui_item = item.GetComponent<UIInventoryItem>();
			ui_item.index = nItem;
			slotsItems.Add(ui_item);
		}

		// Ground slot i shows the i-th item lying on the hero's tile.
		for (int i=0; i<slotsGround.Count; i++){
			slotsGround[i].index = i;
		}
	}

	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
			itemDragged = null;
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.InventoryOpen:
			this.open();
			break;
		}
	}

	public override void show(WORLDUI_ANCHOR anchor, float delay){
		base.show (anchor, delay);

		// Control
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameInventory);

		// Visu
		this.showFirstItem();
	}

	// METHOD
	public override void refresh(){
		// Each slot reads its item again from the bag, the ground slots from the hero's tile.
		foreach (UIInventoryItem uiItem in slotsItems) {
			uiItem.refresh();
		}
		foreach (UIInventoryGround uiGround in slotsGround) {
			uiGround.refresh();
		}

		// The selected item may have been used up, sold or moved away.
		if(itemSelected == null || isEmpty(itemSelected.item)){
			this.showFirstItem();
		}
	}

	/// <summary>
	/// Shows the description of the first non-empty slot. If every slot is empty the description
	/// stays hidden.
	/// </summary>
	public void showFirstItem(){
		description.gameObject.SetActive(false);
		itemSelected = null;
		foreach (UIInventoryItem uiItem in slotsItems) {
			if(!isEmpty(uiItem.item)){
				showDescription(uiItem);
				return;
			}
		}
	}

	public void showDescription(UIInventoryItem uiItem){
		if(uiItem == null || isEmpty(uiItem.item)){
			return;
		}
		itemSelected = uiItem;
		description.gameObject.SetActive(true);
		// The description hides its Use button itself while the blacksmith or merchant is shown.
		description.refresh (uiItem);

		// Every icon's bounce is stopped and reset first, so only the selected icon keeps moving.
		// A loop count of -1 makes the yoyo repeat until it is killed.
		foreach (UIInventoryItem item in this.slotsItems) {
			HOTween.Kill(item.icon.transform);
			item.icon.transform.localPosition = Vector3.zero;
		}
		TweenParms parms = new TweenParms ();
		parms.Prop ("localPosition", new Vector3(0.0f, 16.0f, 0.0f));
		parms.Ease (EaseType.EaseOutSine);
		parms.Loops (-1, LoopType.Yoyo);
		HOTween.To(uiItem.icon.transform, 0.3f, parms);
	}

	private bool isEmpty(Item item){
		return item == null || item.id == ItemLibrary.ITEM.EMPTY;
	}
}
