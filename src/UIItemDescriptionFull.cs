/*
 * Full detail panel for the selected inventory slot. Its use button either uses the item at once
 * or opens a picker of party shields for items usable on a mercenary. refresh copies the slot's
 * text and icon and decides whether the use button appears. open and close toggle the picker and
 * switch the button between its use and cancel looks. Choosing a shield calls use(unitType), which
 * applies the item, refreshes the team and inventory views and restores the controller interfaces
 * saved when the picker opened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween;

public class UIItemDescriptionFull : MonoBehaviour
{
	public UIItem uiItem;
	public UILabel txtName;
	public UILabel txtDescription;
	public UILabel btnUseLabel;
	public UISprite icon;
	public Button btnUse;
    public UISprite btnUseController;
	public GameObject unitsContainer;
	public GameObject datas;

    /// <summary>
    /// Controller interfaces that were active before the picker opened; closeInterface restores
    /// them.
    /// </summary>
    private List<ControllersManager.UserInterface> oldInterfaces;
    /// <summary>
    /// Indexed 0 to 4 by the picker layout, so it needs five entries when the army has four or five
    /// units.
    /// </summary>
    public  List<UIUnitShield> shields = new List<UIUnitShield>();

	//--------------------------------------------------------------------------------------------------------------------
	public void refresh(UIItem uiItem_)
	{
		// Hides the picker and resets the button look before loading the new slot.
		close();
		uiItem = uiItem_;
		Item item = uiItem.item;
		txtName.text = ItemLibrary.getItemSetup(item.id).name;
		txtDescription.text = ItemLibrary.getItemSetup(item.id).getDescription();
		string effects = string.Empty;
		int i=0;
		foreach(ItemEffectValue iev in item.effects)
		{
			i++;
            string s = iev.getDescription();
            if (s.Length == 0 || s == string.Empty) continue;
            else if (i == item.effects.Count) effects += s;
            else effects = effects + s + "\n";
		}
        if (effects != string.Empty)
        {
            if (txtDescription.text == string.Empty) txtDescription.text = effects;
            else txtDescription.text = txtDescription.text + "\n" + effects;
        }

		icon.spriteName = ItemLibrary.getIcon(item);
		icon.MakePixelPerfect();

		// While the blacksmith or merchant window is open, the use button is hidden.
		if(Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.BLACKSMITH))
		{
			btnUse.gameObject.SetActive(false);
			return;
		}

		if(Singleton<UIWindowManager>.Instance.windowsDisplayed.Contains(UIWindowManager.WORLDUI_WINDOWS.MERCHANT))
		{
			btnUse.gameObject.SetActive(false);
			return;
		}

		if(ItemLibrary.getItemSetup(uiItem.item.id).usable || ItemLibrary.getItemSetup(uiItem.item.id).usableOnMercenary)
		{
			btnUse.gameObject.SetActive(true);
			// Reruns the Button setup so its cached scale and UIButton reference are current
			// before isEnabled is set.
			btnUse.Awake();
			btnUse.isEnabled = true;
			// Only directly usable items are checked with canUse; items usable only on a mercenary
			// keep the button enabled.
			if(ItemLibrary.getItemSetup(uiItem.item.id).usable)
			{
				if(!ItemLibrary.canUse(uiItem.item)) btnUse.isEnabled = false;
			}
		}
		else btnUse.gameObject.SetActive(false);
	}

	//--------------------------------------------------------------------------------------------------------------------
	public void open()
	{
		unitsContainer.SetActive(true);
		// Dims the item data to half opacity while the picker is shown.
		datas.GetComponent<UIWidget>().alpha = 0.5f;
        // The use button turns into a red cancel button with the B prompt; close reverses this to
        // blue with the A prompt.
        if (btnUse.gameObject.activeSelf)
        {
            btnUseLabel.GetComponent<UILabelTranslate>().setID("menu_cancel");
            btnUse.btn.normalSprite = "btn_red";
            btnUse.btn.hoverSprite = "btn_red";
            btnUse.btn.pressedSprite = "btn_red";
            btnUse.GetComponent<UISprite>().spriteName = btnUse.btn.normalSprite;
            btnUseController.spriteName = "xboxControllerButtonB";
        }
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public void close()
	{
		unitsContainer.SetActive(false);
		datas.GetComponent<UIWidget>().alpha = 1;
        if (btnUse.gameObject.activeSelf)
        {
            btnUseLabel.GetComponent<UILabelTranslate>().setID("ui_use");
            btnUse.btn.normalSprite = "btn_blue";
            btnUse.btn.hoverSprite = "btn_blue";
            btnUse.btn.pressedSprite = "btn_blue";
            btnUse.GetComponent<UISprite>().spriteName = btnUse.btn.normalSprite;
            btnUseController.spriteName = "xboxControllerButtonA";
        }
	}

	//--------------------------------------------------------------------------------------------------------------------
	public void closeInterface()
	{
        Singleton<ControllersManager>.Instance.setInterfaces(oldInterfaces, true);
	}

	//--------------------------------------------------------------------------------------------------------------------
	public void use(BattleConfig.UnitType unitType)
	{
		// A shield of the party picker uses the item on its unit, refreshes as use does for a
		// directly usable item, and closes the picker.
		ItemLibrary.use(uiItem.item, unitType);
		refreshUsed();
		close();
		closeInterface();
	}

	//--------------------------------------------------------------------------------------------------------------------
	void refreshUsed()
	{
		// Refreshes the team window, the slot, this panel through the inventory window's
		// description, and the inventory.
		UnitySingletonPersistent<UIGame>.Instance.teamWindow.refresh();
		uiItem.refresh();
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.description.refresh(uiItem);
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.refresh();
	}

	//--------------------------------------------------------------------------------------------------------------------
	public void hideUse()
	{
		btnUse.gameObject.SetActive(false);
	}

	//--------------------------------------------------------------------------------------------------------------------
	public void use()
	{
		if(ItemLibrary.getItemSetup(uiItem.item.id).usable)
		{
			if(ItemLibrary.canUse(uiItem.item))
			{
				ItemLibrary.use(uiItem.item);
				refreshUsed();
			}
		}
		else
		{
			// For items that are not directly usable, the button toggles the picker: a second
			// press closes it and restores the interfaces.
			if(unitsContainer.activeSelf) 
			{
				close();
				closeInterface();
			}
			else
			{
				open();
                List<int> usUnits = new List<int>();
                // Maps the army size to shield slots, e.g. three units use shields 1, 2 and 3;
                // other sizes show no shields.
                switch (Army.GetInstance().units.Count)
                {
                    case 1: usUnits.Add(2); break;
                    case 2: usUnits.Add(1); usUnits.Add(2); break;
                    case 3: usUnits.Add(1); usUnits.Add(2); usUnits.Add(3); break;
                    case 4: usUnits.Add(0); usUnits.Add(1); usUnits.Add(2); usUnits.Add(3); break;
                    case 5: usUnits.Add(0); usUnits.Add(1); usUnits.Add(2); usUnits.Add(3); usUnits.Add(4); break;
                }

                foreach (UIUnitShield us in shields) us.gameObject.SetActive(false);
                int pos = 0;
                // pos walks the army while shieldPos picks the shield, so with three units, unit 0
                // goes to shield 1 and unit 2 goes to shield 3.
                foreach (int shieldPos in usUnits)
                {
                    Unit unit = Army.GetInstance().getUnitAt(pos); 
                    if (unit != null)
                    {
                        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_use", gameObject);
                        UIUnitShield us = shields[shieldPos];
                        us.unitType = unit.type;
                        us.refresh();
                        Vector3 origin = us.transform.localPosition;
                        // Each shield flies from (0,-150,0) at zero scale to its laid-out
                        // position, and the delay staggers them, e.g. the third starts after 0.2
                        // s.
                        us.transform.localPosition = new Vector3(0,-150, 0);
                        us.transform.localScale = Vector3.zero;
                        TweenParms parms = new TweenParms();
                        parms.Prop("localPosition", origin);
                        parms.Prop("localScale", Vector3.one);
                        parms.Delay(pos * 0.1f);
                        parms.Ease(EaseType.EaseOutSine);
                        
                        // Shields were deactivated above, so each one appears only when its own
                        // tween starts.
                        parms.OnStart((TweenEvent data) =>
                        {
                            GameObject go = data.parms[0] as GameObject;
                            go.SetActive(true);
                        }, us.gameObject);
                        HOTween.To(us.transform, 0.2f, parms);

                        // Controller navigation starts on the shield of the first army slot, which
                        // copies its active-UI settings; the other shields lose the start marker.
                        if (pos == 0)
                        {
                            if (us.gameObject.GetComponent<NGUIKeyStartNavigation>() == null)
                            {
                                NGUIKeyNavigation kn = us.GetComponent<NGUIKeyNavigation>();
                                us.gameObject.AddComponent<NGUIKeyStartNavigation>().setActiveUI(kn.activeUI).setOtherActiveUI(kn.otherActiveUI).init();
                            }
                        }else Radical.RemoveComponent(us.gameObject, typeof(NGUIKeyStartNavigation));
                    }
                    pos++;
                }

                // Preselects the shield of the unit linked in the team window.
                foreach (UIUnitShield us in shields) if (us.unitType == UnitySingletonPersistent<UIGame>.Instance.teamWindow.linkedUnit.type) us.selectShield();

                // Saved before switching, so closeInterface can restore the previous interfaces.
                oldInterfaces = Singleton<ControllersManager>.Instance.currentInterfaces;
                Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameInventoryUseItem);
			}
		}
	}
}
