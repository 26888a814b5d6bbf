/*
 * Shows the material an upgrade needs as an icon with an owned/needed count, coloured green when
 * the bag holds enough and red otherwise.
 */
using UnityEngine;
public class UIBlacksmithCraft : UIItem
{
	public override void refresh()
	{
		// A null, empty or zero-quantity item other than gold shows the empty slot.
		if (this.item == null || this.item.id == ItemLibrary.ITEM.EMPTY || (this.item.quantity == 0 && this.item.id != ItemLibrary.ITEM.GOLD))
		{
			this.noItem();
			return;
		}
		this.hasItem();
		this.windowDescription.refresh(this.item);
		this.icon.gameObject.SetActive(true);
		this.icon.spriteName = ItemLibrary.getIcon(this.item);
		this.icon.MakePixelPerfect();
		Item item = Bag.GetInventory().get(this.item.id);
		// An item missing from the bag counts as 0 owned, so 0/1 shows red and 2/1 shows green.
		int num = (item != null) ? item.quantity : 0;
		this.qty.gameObject.SetActive(true);
		this.qty.text = num.ToString() + "/" + this.item.quantity.ToString();
		if (num >= this.item.quantity)
		{
			this.qty.color = new Color(0f, 1f, 0f, 1f);
		}
		else
		{
			this.qty.color = new Color(1f, 0f, 0f, 1f);
		}
	}

	protected override void OnDrag(Vector2 delta)
	{
		this.popupHide();
	}
}
