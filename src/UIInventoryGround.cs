using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ground slot of the inventory: the item lying on the hero's tile at this slot's index. Dropping
/// a bag item here leaves it on the tile; dragging it to a bag slot picks it up.
/// </summary>
public class UIInventoryGround : UIItem {

	// METHOD
	public override void refresh(){
		List<Item> items = EventStore.GetInstance().getItemsAt(HeroStore.GetInstance().tileCoord);
		if(index >= 0 && index < items.Count){
			item = items[index];
		}else{
			item = null;
		}

		base.refresh();
	}

	// INTERACTION ---
	// --- DETECTION
	protected void OnDrop(GameObject drag){
		if(drag == null){
			return;
		}
		UIItem dragable = drag.GetComponent<UIItem>();
		Bag.GetInventory().move(dragable, this);
	}
}
