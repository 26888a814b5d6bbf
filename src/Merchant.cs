/*
 * Resets the stock to four empty item slots each time init runs, discarding any items held before.
 */
using UnityEngine;

[System.Serializable]
public class Merchant :  ItemManager
{

		public Item gold;

	public EventMerchant.MERCAHNT_TYPE type;

	public void init() {
		items.Clear();
		addRowItems();
	}	


	protected override void addRowItems(){

		for (int i = 0; i < 4; i++) {
			items.Add (ItemLibrary.getEmpty ());	//ADD AN EMPTY PLACE IN ITEMS
		}
	}


}
