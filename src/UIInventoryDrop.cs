using UnityEngine;

/// <summary>
/// Loot slot of a battle unit card; reset empties and hides it.
/// </summary>
public class UIInventoryDrop : UIItem {

	public void reset(){
		refresh(null);
		this.gameObject.SetActive(false);
	}
}
