/*
 * Shows what an event gives: loot items, possibly in a chest, or a unit. show(EventLoot) and
 * show(UnitType) first call clean, so only one of the two is held at a time. refresh hides the
 * block when both are empty. The private show lays out item slots from the items list, which
 * UIEvent also links to its first choice button for key navigation.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class UIEventLoot : UIEventBlock
{
    public GameObject container;
    public GameObject itemsContainer;
    public EventLoot lootCurrent;
    public List<UIItem> items = new List<UIItem>();
	public UISprite chest;
    public BattleConfig.UnitType unitType = BattleConfig.UnitType.None;
	
	public void setState(WorldMapState.State state)
	{
		switch(state)
		{
		case WorldMapState.State.InitGame:
            clean();
			break;
		}
	}
	
	// Hide/Show
    public override void hideWidget()
    {
        // The top anchor offset is 0 while hidden and -18 while shown, and it is set before the
        // base class resizes the widget.
        GetComponent<UIWidget>().topAnchor.absolute = 0;
        base.hideWidget();
    }

    public override void showWidget()
    {
        GetComponent<UIWidget>().topAnchor.absolute = -18;
        base.showWidget();
    }

    public void refresh()
    {
        if (lootCurrent == null && unitType == BattleConfig.UnitType.None)
        {
            hideWidget();
            itemsContainer.gameObject.SetActive(false);
        }
        else
        {
            show();
        }
    }

    public void clean()
    {
        unitType = BattleConfig.UnitType.None;
        lootCurrent = null;
        refresh();
    }

    public void show(EventLoot loot)
    {
        clean();
        lootCurrent = loot;
        show();
    }

    public void show(BattleConfig.UnitType unitType_)
    {
        clean();
        unitType = unitType_;
        show();
    }

    void show()
    {
        showWidget();

        container.SetActive(true);
        itemsContainer.SetActive(false);

        // The grow animation is skipped only for a chest that is already opened.
        if (lootCurrent == null || (lootCurrent.isChest == false || lootCurrent.isChestOpened == false))
        {
            if (DeviceUtils.isTouch())
            {
                container.transform.localScale = Vector3.one;
            }
            else
            {
                container.transform.localScale = new Vector3(1, 0, 1);
                TweenParms parms = new TweenParms().Prop("localScale", Vector3.one);
                HOTween.To(container.transform, 0.25f, parms);
            }
        }

        foreach (UIItem itemButton in items)
        {
            itemButton.gameObject.SetActive(false);
        }

		// With a unit and no loot, the item row stays hidden.
		if (lootCurrent != null)
        {
            itemsContainer.SetActive(true);
            // The closed-chest sprite shows only for an unopened chest.
            if (lootCurrent.isChest == true && lootCurrent.isChestOpened == false)
            {
                chest.gameObject.SetActive(true);
            }
            else
            {
                chest.gameObject.SetActive(false);
            }

			// j counts only real items, so skipped null or EMPTY entries leave no gap. Each slot
			// sits 75 units after the previous one from x = -150: -150, -75, 0, and so on.
			int j = 0;
			foreach(Item i in lootCurrent.items)
			{
				if(i == null || i.id == ItemLibrary.ITEM.EMPTY)
				{
					continue;
				}

				items[j].item = i;
                items[j].gameObject.SetActive(true);
				items[j].refresh();

                Vector3 pos = new Vector3(-150+(j*75), 0, 0);
				items[j].transform.localPosition = pos;
				
				j++;
			}
		}
    }

    public void showChestClosed()
    {
    }
}
