/*
 * One unit banner in the blacksmith window. refresh binds a unit and picks its portrait, greyed
 * when its life is 0, and a click asks the blacksmith window to select that unit. The selected
 * sprite is the highlight the window turns on and off.
 */
using System;
using UnityEngine;
public class UIBlacksmithList : Button
{
	[NonSerialized]
	public Unit unit;

	public UISprite selected;

	public override void Start()
	{
		base.Start();
		this.unselect();
	}

	public void refresh(Unit newUnit)
	{
		this.unit = newUnit;
		// A null unit hides the banner; this is how slots beyond the army's size disappear.
		if (this.unit == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		if (this.unit.lifeCurrent == 0)
		{
			this.setSprite(UnitUtils.getSpritePortraitName(this.unit.type, "banner_", "_disable"));
		}
		else
		{
			this.setSprite(UnitUtils.getSpritePortraitName(this.unit.type, "banner_", string.Empty));
		}
		this.btn.SetState(UIButtonColor.State.Normal, true);
		this.selected.spriteName = UnitUtils.getHoverBanner(this.unit.type);
		this.selected.MakePixelPerfect();
		this.unselect();
	}

	/// <summary>
	/// All four button states share one sprite, so hovering or pressing never swaps the portrait.
	/// </summary>
	private void setSprite(string sprite)
	{
		this.btn.normalSprite = sprite;
		this.btn.hoverSprite = sprite;
		this.btn.pressedSprite = sprite;
		this.btn.disabledSprite = sprite;
	}

	private void setColor(Color color)
	{
		this.btn.defaultColor = color;
		this.btn.hover = color;
		this.btn.pressed = color;
		this.btn.disabledColor = color;
	}

	public void select()
	{
		this.selected.gameObject.SetActive(true);
	}

	public void unselect()
	{
		this.selected.gameObject.SetActive(false);
	}

	protected override void OnPress(bool isDown)
	{
		if (!this.isEnabled)
		{
			return;
		}
		// Releasing a press clears the highlight; the click handler then reselects the unit
		// through the window.
		if (!isDown && this.selected.gameObject.activeSelf)
		{
			this.unselect();
		}
	}

	public override void OnClicked()
	{
		base.OnClicked();
		if (!this.isEnabled)
		{
			return;
		}
		UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.selectUnit(this.unit);
	}
}
