/*
 * Hero shield on the new-game screen, where isDLC marks the DLC hero. blur and focus build sprite
 * names from a base name plus a suffix. For isDLC, focus sets every state to
 * "shield-hero-medium-select", and blur sets hover to "shield-hero-medium-highlight".
 */
using UnityEngine;

public class UIUnitShieldNewGame : UIUnitShield
{
	public bool isDLC;

	public override void blur()
	{
		base.blur();
		string text = (isDLC ? "shield-hero-medium" : "shield-hero");
		btn.normalSprite = text;
		btn.hoverSprite = text + "-highlight";
		btn.pressedSprite = text + "-highlight";
		btn.disabledSprite = text + "-grey";
		portrait.spriteName = text;
	}

	public override void focus()
	{
		base.focus();
		string text = (isDLC ? "shield-hero-medium" : "shield-hero");
		btn.normalSprite = text + "-select";
		btn.hoverSprite = text + "-select";
		btn.pressedSprite = text + "-select";
		btn.disabledSprite = text + "-select";
		portrait.spriteName = text + "-select";
	}

	public override void OnClicked()
	{
		// Skips base.OnClicked and hands the choice to the new-game window.
		Singleton<UIWindowNewGame>.Instance.selectShield(isDLC);
	}
}
