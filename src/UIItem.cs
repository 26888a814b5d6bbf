/*
 * Inventory slot button that shows an item's icon, quantity and armour value, opens a description
 * popup on long press or hover, and drives drag and drop. Pressing registers the slot as the
 * inventory window's dragged item and moves the world map into ItemDrag. Dragging makes the icon
 * follow the pointer, and releasing snaps it back and enters ItemDrop. refresh(Item) fills or
 * clears the slot and must follow Awake, which creates the description child used by refresh and
 * the popup methods.
 */
using System;
using UnityEngine;

public class UIItem:Button
{
	public UISprite icon;
	public UILabel qty;
	public UILabel cost;
	public UILabel durability;
    public UISprite durabilityBG;
    public UISprite cadre;
    public UIItemDescription windowDescription;
	protected bool isDragging = false;
	public int index;
	[NonSerialized]public Item item;
	private bool enableDragDropState = true;

	//--------------------------------------------------------------------------------------------------------------------
	public override void Awake()
	{
		base.Awake();
		// Each slot instantiates its own description popup as a child, offset 20 units to the
		// right.
		GameObject go = (GameObject)UnityEngine.GameObject.Instantiate(Singleton<AssetUIStore>.Instance.prefabItemDescription);
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3(20, 0, 0);
		windowDescription = go.GetComponent<UIItemDescription>();
	}

	//--------------------------------------------------------------------------------------------------------------------
	public override bool canOpenWindow()
	{
		if(!base.canOpenWindow()) return false;
		// No popup opens while the icon is being dragged.
		if(isDragging) return false;
		return true;
	}

    //--------------------------------------------------------------------------------------------------------------------
    protected override void hoverSound()
    {
        // Empty slots stay silent on hover.
        if (item == null || item.id == ItemLibrary.ITEM.EMPTY) return;
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_hover_dialogue", gameObject);
    }

    //--------------------------------------------------------------------------------------------------------------------
    public override void OnSelect(bool select)
    {
        base.OnSelect(select);
        if (ControllersManager.hasController && select)
        {
            // With a controller, selecting runs a press and release, so the slot becomes the
            // dragged item and its icon is reset, while the flag keeps the world map state from
            // changing.
            enableDragDropState = false;
            OnPress(true);
            OnPress(false);
            enableDragDropState = true;
        }
    }

	//--------------------------------------------------------------------------------------------------------------------
	protected override void OnPress(bool isDown)
	{
		// Replaces the base press handling: there is no scale change and no isEnabled check, and a
		// press down on a slot with no item does nothing.
		if(isDown)
		{
			if(item != null)
			{
				isPress = true;
				UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.itemDragged = this;
                if (enableDragDropState) WorldMapState.GetInstance().changeState(WorldMapState.State.ItemDrag);
			}
		}
		else
		{
			// Release restores the icon's depth and local position whatever happened during the
			// drag.
			icon.depth = 30;
			isDragging = false;
			isPress = false;
			icon.transform.localPosition = Vector3.zero;
            if (enableDragDropState) WorldMapState.GetInstance().changeState(WorldMapState.State.ItemDrop);
		}
		
	}

	//--------------------------------------------------------------------------------------------------------------------
	protected override void OnDrag(Vector2 delta)
	{
		base.OnDrag(delta);
		isDragging = true;
		// The icon follows the mouse in world space and is drawn above other widgets at depth 999.
		icon.transform.position = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
		icon.depth = 999;
	}

	//--------------------------------------------------------------------------------------------------------------------
	public override void OnClicked()
	{
		base.OnClicked();
		if(isDragging) return;
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void refresh()
	{
		refresh(item);
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void refresh(Item item_)
	{
		// Clears windowOpen without running popupHide, so the popup state starts fresh for the new
		// item.
		windowOpen = false;
		this.item = item_;
		durability.gameObject.SetActive(false);
        if (durabilityBG != null) durabilityBG.gameObject.SetActive(false);
		// A slot counts as empty when it has no item, EMPTY, or zero quantity; gold stays shown at
		// zero.
		if (item == null || item.id == ItemLibrary.ITEM.EMPTY || (item.quantity == 0 && item.id != ItemLibrary.ITEM.GOLD))
		{
			noItem();
			return;
		}
		hasItem();
        
		isEnabled = true;

		icon.gameObject.SetActive(true);
        windowDescription.refresh(item);
		icon.spriteName = ItemLibrary.getIcon(item);
		icon.MakePixelPerfect();

		qty.gameObject.SetActive(true);
        // The quantity label reads, for example, "x5" for five items.
        qty.text = "x" + item.quantity;

        // A result of -1 from getEffect is treated as no armour effect, which leaves the
        // durability label hidden.
        int armor = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
        if (armor != -1)
		{
			durability.gameObject.SetActive(true);
            if (durabilityBG != null) durabilityBG.gameObject.SetActive(true);
			// Zero wear shows the full armour in blue; otherwise the remaining armour is shown in
			// red, e.g. armour 10 with durability 3 shows 7.
			if(item.durability == 0) 
			{
				durability.text = armor.ToString();
				durability.color = new Color(0.5f, 0.5f, 1f);
			}
			else
			{
				durability.text = ((int)(armor - item.durability)).ToString();
				durability.color = new Color(1f, 0.5f, 0.5f);
			}
		}
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public virtual void noItem()
	{
		// Hides the slot's visuals only; isEnabled is not changed here.
		qty.gameObject.SetActive(false);
		icon.gameObject.SetActive(false);
        windowDescription.gameObject.SetActive(false);
	}
			
	//--------------------------------------------------------------------------------------------------------------------
	public virtual void hasItem()
	{
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public override bool popupShow()
	{
		// The sound and tween run only when the base call actually opened the popup, so repeated
		// calls stay silent.
		if(!base.popupShow()) return false;
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_popup_in");
		windowDescription.show();
		return true;
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public override bool popupHide()
	{
		if(!base.popupHide()) return false;
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_popup_out");
		windowDescription.hide();
		return true;
	}
}
