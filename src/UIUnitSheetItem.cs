/*
 * Inventory item as shown on a unit sheet: hovering shows or hides its popup, pressing shrinks it
 * to 95% of its resting scale, dragging does nothing, and canOpenWindow always returns true.
 */
using UnityEngine;


public class UIUnitSheetItem : UIInventoryItem
{
	
	protected override void OnHover (bool isOver)
	{
		base.OnHover (isOver);
		if (isOver) {
			popupShow ();
		} else {
			popupHide ();
		}
	}
	protected override void OnPress (bool isDown)
	{
		if (!isEnabled)
			return;
		
		if (isDown) {
			transform.localScale = scaled * 0.95f;
			isPress = true;
		} else {
			transform.localScale = scaled;
			isPress = false;
		}
	}
	protected override void OnDrag (Vector2 delta)
	{	

	}
	
	public override bool canOpenWindow ()
	{
		return true;
	}
}
