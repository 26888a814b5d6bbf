/*
 * Draws an item icon, restoring the scale that MakePixelPerfect may change.
 */
using UnityEngine;
public class UIBlacksmithStuff : Button
{
	public UISprite icon;

	public void refresh(Stuff stuff)
	{
		Vector3 localScale = this.icon.transform.localScale;
		this.icon.spriteName = stuff.getIcon();
		this.icon.MakePixelPerfect();
		this.icon.transform.localScale = localScale;
	}
}
