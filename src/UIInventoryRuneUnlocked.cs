/*
 * Draws the rune fitted in one of an item's three rune slots and lets it be moved to or from the
 * inventory. indexRune, set by the parent UIInventoryRune, picks rune1, rune2 or rune3. refresh
 * shows that rune's icon, plus a value in the durability label for runes carrying an armor effect.
 * Drag and drop go through Bag.move and are blocked while the mercenary window is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIInventoryRuneUnlocked : UIItem
{
	[DoNotSerialize]
	public Stuff stuff;

	public int indexRune = 1;

	public override void Start()
	{
		base.Start();
		if (this.durabilityBG != null)
		{
			this.durabilityBG.gameObject.SetActive(false);
		}
	}

	public void setIndex(int nb)
	{
		this.indexRune = nb;
	}

	/// <summary>
	/// Returns the rune for this slot's indexRune; anything outside 1 to 3 gives null.
	/// </summary>
	public Item getRuneAt(int index)
	{
		if (this.indexRune == 1)
		{
			return this.stuff.rune1;
		}
		if (this.indexRune == 2)
		{
			return this.stuff.rune2;
		}
		if (this.indexRune == 3)
		{
			return this.stuff.rune3;
		}
		return null;
	}

	public void refreshStuff(Stuff _stuff)
	{
		this.stuff = _stuff;
		Item item = null;
		// An index outside 1 to 3 leaves item null, which refresh shows as an empty slot.
		if (this.indexRune == 1)
		{
			item = this.stuff.rune1;
		}
		else if (this.indexRune == 2)
		{
			item = this.stuff.rune2;
		}
		else if (this.indexRune == 3)
		{
			item = this.stuff.rune3;
		}
		this.refresh(item);
	}

	public override void refresh(Item item_)
	{
		if (this.durabilityBG != null)
		{
			this.durabilityBG.gameObject.SetActive(false);
		}
		this.windowOpen = false;
		this.item = item_;
		// A null, empty or zero-quantity item other than gold counts as an empty slot.
		if (this.item == null || this.item.id == ItemLibrary.ITEM.EMPTY || (this.item.quantity == 0 && this.item.id != ItemLibrary.ITEM.GOLD))
		{
			this.noItem();
			return;
		}
		this.hasItem();
		this.icon.gameObject.SetActive(true);
		this.windowDescription.refresh(this.item);
		this.icon.spriteName = ItemLibrary.getIcon(this.item);
		this.icon.MakePixelPerfect();
		if (this.durability != null)
		{
			if (this.durabilityBG != null)
			{
				this.durabilityBG.gameObject.SetActive(false);
			}
			// A value of -1 from getEffect skips the label, which stays hidden.
			int num = (int)this.item.getEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
			if (num != -1)
			{
				if (this.durabilityBG != null)
				{
					this.durabilityBG.gameObject.SetActive(true);
				}
				// With no durability the full effect shows in blue; otherwise the remainder shows
				// in red, so effect 5 with durability 2 shows 3.
				if (this.item.durability == 0)
				{
					this.durability.text = num.ToString();
					this.durability.color = new Color(0.5f, 0.5f, 1f);
				}
				else
				{
					this.durability.text = (num - this.item.durability).ToString();
					this.durability.color = new Color(1f, 0.5f, 0.5f);
				}
			}
		}
	}

	public override void noItem()
	{
		this.icon.gameObject.SetActive(false);
		this.windowDescription.gameObject.SetActive(false);
	}

	/// <summary>
	/// Overridden with no body; refresh enables the icon itself.
	/// </summary>
	public override void hasItem()
	{
	}

	public void equiped()
	{
		// Plays the rune-equip effect at this slot's position.
		new UIFX(UIFX.Type.RuneEquiped, base.transform.position, base.gameObject, null);
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.showFirstItem();
	}

	/// <summary>
	/// Sends the rune to the first empty inventory slot in list order; does nothing when every slot
	/// is full or this slot holds no rune.
	/// </summary>
	public void moveToInventorySlot()
	{
		UIInventoryItem uIInventoryItem = null;
		using (List<UIInventoryItem>.Enumerator enumerator = UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.slotsItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIInventoryItem current = enumerator.Current;
				if (current.item == null || current.item.id == ItemLibrary.ITEM.EMPTY)
				{
					uIInventoryItem = current;
					break;
				}
			}
		}
		if (uIInventoryItem == null)
		{
			return;
		}
		if (this.item == null || this.item.id == ItemLibrary.ITEM.EMPTY)
		{
			return;
		}
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_hover_inventory_box", base.gameObject);
		Bag.GetInventory().move(this, uIInventoryItem);
	}

	protected override void OnDrag(Vector2 delta)
	{
		this.popupHide();
		// While the mercenary window is open, the drag is ignored, but the popup is still hidden.
		if (Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.MERCENARY))
		{
			return;
		}
		base.OnDrag(delta);
	}

	protected void OnDrop(GameObject drag)
	{
		if (Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.MERCENARY))
		{
			return;
		}
		// The old item is kept so the forge sound plays only when the move actually changed this
		// slot.
		Item item = this.item;
		UIItem component = drag.GetComponent<UIItem>();
		Bag.GetInventory().move(component, this);
		if (item != this.item)
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_forge", base.gameObject);
		}
		this.popupHide();
	}
}
