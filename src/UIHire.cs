/*
 * Runs a hire window that lists unit types with matching costs and shows five list entries at a
 * time, scrolled by an offset into that list. Awake builds the five entries. refresh prunes types
 * the army already has (outside beginning mode), gives each entry an index from the offset,
 * enables prev/next and re-selects the current type on the unit sheet. Hiring spends the cost,
 * hires through Army and closes windows; in beginning mode it also moves the world map to
 * GameReady. When hiding ends, a linked event, if set, is dispatched once and cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHire : UIWindow
{
    public GameObject prefabListUnit;
    public GameObject containerListUnits;
    /// <summary>
    /// True switches to hero-hire mode: only btnHireHero shows, and owned types are not pruned.
    /// </summary>
    public bool isBeginning = false;
	public Button btnHire;
	public Button btnHireHero;
	public GameObject btnCost;
    public HexaEvent hEvent;
    public UIHireUnitSheet unitSheet;
    /// <summary>
    /// Filled in Awake at runtime rather than serialized.
    /// </summary>
    [System.NonSerialized]
    public List<UIHireList> units = new List<UIHireList>();
    /// <summary>
    /// unitTypes and costs are parallel: costs[i] is the price of unitTypes[i], so removals touch
    /// both lists at the same index.
    /// </summary>
    public List<BattleConfig.UnitType> unitTypes = new List<BattleConfig.UnitType>();
    public List<int> costs = new List<int>();
    public HexaEvent evtLinked;

    public Button btnPrev;
    public Button btnNext;
    /// <summary>
    /// beginIndex is the unitTypes position of the first visible entry; currentIndex is the
    /// selected unitTypes position.
    /// </summary>
    int beginIndex;
    int currentIndex;

    public void Awake()
    {
        // Five entries, matching the more-than-five test that enables btnNext in refresh.
        for (var i = 0; i < 5; i++)
        {
            var ins = NGUITools.AddChild(containerListUnits, prefabListUnit);
            ins.transform.parent = containerListUnits.transform;
            ins.transform.localScale = Vector3.one;
            // Entries sit 66 units apart, so entry 2 is at x = 132.
            ins.transform.localPosition = new Vector3(0 + (i * 66), 0, 0);
            var uilist = ins.GetComponent<UIHireList>();
            units.Add(uilist);
            if (i == 0)
            {
                // Only the first entry gets start navigation, bound to the InGameHire interface.
                uilist.gameObject.AddComponent<NGUIKeyStartNavigation>().setActiveUI(ControllersManager.UserInterface.InGameHire).init();
            }
        }
    }

	public void setState(WorldMapState.State state)
	{
		switch(state)
		{
		case WorldMapState.State.InitGame:
            // InitGame also drops a pending linked event so it is never dispatched.
            evtLinked = null;
            gameObject.SetActive(false);
            break;
        case WorldMapState.State.EndMap:
            gameObject.SetActive(false);
            break;
		case WorldMapState.State.HireOpen:
			open();
			break;
		}
	}

    public override void show(WORLDUI_ANCHOR anchor, float delay)
    {
        // Each opening starts scrolled to and selecting the first type.
        beginIndex = currentIndex = 0;
        base.show(anchor, delay);
        Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameHire);
    }

    protected override void hideEnd()
    {
        base.hideEnd();
        // Dispatch then clear, so the linked event fires at most once.
        if(evtLinked != null)
        {
            EventStore.GetInstance().dispatch(evtLinked);
            evtLinked = null;
        }
    }

    public override void refresh()
    {
		if(isBeginning)
		{
			btnHire.gameObject.SetActive(false);
			btnCost.gameObject.SetActive(false);
			btnHireHero.gameObject.SetActive(true);
		}
		else
		{
			btnHire.gameObject.SetActive(true);
			btnCost.gameObject.SetActive(true);
			btnHireHero.gameObject.SetActive(false);
		}

        // i advances only when nothing is removed, because RemoveAt shifts later items down: with
        // [A, B, C] and B owned, B is removed at i = 1 and C, now at 1, is checked next.
        if (!isBeginning)
        {
            int i = 0;
            while (i < unitTypes.Count)
            {
                if (Army.GetInstance().getUnit(unitTypes[i]) != null)
                {
                    unitTypes.RemoveAt(i);
                    costs.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
        }

        // Entry k gets index beginIndex + k; with 6 types and beginIndex 2, entries get 2 to 6,
        // and the entry at 6 hides itself.
        var index = beginIndex;
		foreach(var unit in units)
        {
            unit.refresh(index);
            ++index;
        }

		if(beginIndex != 0)
			btnPrev.isEnabled = true;
		else
			btnPrev.isEnabled = false;

		// With 7 types and beginIndex 2, five remain, so btnNext is disabled.
		if(unitTypes.Count - beginIndex > 5)
			btnNext.isEnabled = true;
		else
			btnNext.isEnabled = false;

        // With no types left, the sheet is hidden and no selection is attempted.
        if (unitTypes.Count > 0)
        {
            unitSheet.paper.SetActive(true);
            selectUnit(currentIndex);
        }
        else
            unitSheet.paper.SetActive(false);
    }

    public void prevUnit()
    {
        --beginIndex;
        refresh();
    }

    public void nextUnit()
    {
        ++beginIndex;
        refresh();
    }

    /// <summary>
    /// Both hire buttons must be UIUnitSheetBtnHire for these casts to succeed.
    /// </summary>
    public void bumpBtns()
    {
        ((UIUnitSheetBtnHire)btnHire).startBump(0.95f);
		((UIUnitSheetBtnHire)btnHireHero).startBump(0.95f);
    }

    public void selectUnit(int index)
    {
        // A negative index, such as -1, is ignored.
        if (index > -1)
        {
            currentIndex = index;
            bumpBtns();

            // Every active entry is cleared and only the one holding this index is highlighted.
            foreach (var unit in units)
            {
                if (unit.gameObject.activeSelf)
                {
                    unit.unselect();
                }

                if (unit.index == index)
                {
                    unit.select();
                }
            }

            var type = unitTypes[index];
            // The sheet keeps index so its click later hires this same type.
            unitSheet.refreshTypeMerc(type, 0, index);
        }
    }

    public void clickHire(int index, int currentMercType)
    {
        if (hEvent != null)
        {
            // The event is marked visited before the gold is spent.
            hEvent.visited = true;
        }
        // Cost and type are read at the same index, relying on the parallel lists.
        var cost = costs[index];
        Bag.GetInventory().spend(cost);
        var type = unitTypes[index];
        Army.GetInstance().hireMetaGame(type, currentMercType);

        // Normal mode notifies the event and closes all windows; beginning mode starts the game,
        // closes only this window and forgets the event.
        if (!isBeginning)
        {
            if (hEvent != null)
            {
                hEvent.hire();
            }
            Singleton<UIWindowManager>.Instance.closeAll();
        }
        else
        {
            WorldMapState.GetInstance().changeState(WorldMapState.State.GameReady);

            Singleton<UIWindowManager>.Instance.close(UIWindowManager.WORLDUI_WINDOWS.HIRE);
            hEvent = null;
        }
    }


}
