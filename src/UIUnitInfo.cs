/*
 * Player-team banner strip for battle. Awake builds six banners stacked 90 units apart.
 * refreshBanners hides them all, then shows one per living player character, skipping Guards while
 * no unit is active. selectUnit and getUnit cycle the selection forward or back through living
 * characters, wrapping at both ends and skipping those TurnManager will not select. changeContent
 * unselects the banners and, for player units only, records the character.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUnitInfo : MonoBehaviour
{
	[System.NonSerialized]
	public HexaBattleUnit character;

	public GameObject containerBanner;
	public GameObject containerBtns;

	public GameObject bannerPrefab;

	public List<UIUnitInfoBanner> listBanners = new List<UIUnitInfoBanner>();

	private void Awake()
	{
		// Banner
		for (int i = 0; i < 6; i++)
		{
			GameObject obj = Instantiate(bannerPrefab) as GameObject;
			UIUnitInfoBanner item = obj.GetComponent<UIUnitInfoBanner>();

			item.transform.parent = containerBanner.transform;
			// Banner i sits at y = 90 × i, so the fourth banner (i = 3) sits at y = 270.
			item.transform.localPosition = new Vector3(0, 90*i, 0);
			item.transform.localScale = Vector3.one;

			listBanners.Add(item);
		}
	}

	public void reset()
	{
		character = null;

		foreach(UIUnitInfoBanner item in listBanners)
		{
			item.clear();
		}
	}

	public void initUI()
	{
		refreshBanners();
	}

	public void refreshBanners()
	{
		foreach(UIUnitInfoBanner item in listBanners)
		{
			item.clear();
			item.hide();
		}

		int i = 0;
		List<HexaBattleUnit> list = UnitsManager.getCharactersNotDead(Singleton<UnitsManager>.Instance.playerTeam);
		if (list != null && list.Count > 0)
		{
			foreach(HexaBattleUnit chara in list)
			{
				// With no active unit, Guards get no banner.
				if (Singleton<UnitsManager>.Instance.activeUnit == null && chara.type == BattleConfig.UnitType.Guard)
				{
					continue;
				}

				listBanners[i].show();
				listBanners[i].refresh(chara);

				i++;
			}
		}
	}

	public void selectNextUnit()
	{
		selectUnit(1);
	}

	public void selectPrevUnit()
	{
		selectUnit(-1);
	}

	public void selectUnit(int nb)
	{
		if (Singleton<TurnManager>.Instance.currentTurn != Singleton<UnitsManager>.Instance.playerTeam)
		{
			return;
		}

		List<HexaBattleUnit> unitsList = UnitsManager.getCharactersNotDead(Singleton<UnitsManager>.Instance.playerTeam);
		if (unitsList == null || unitsList.Count == 0)
		{
			return;
		}

		if (Singleton<UnitsManager>.Instance.activeUnit == null)
		{
			return;
		}

		// Requiring at least one selectable unit is what lets getUnit's recursion end.
		bool find = false;
		foreach(HexaBattleUnit unit in unitsList)
		{
			if (Singleton<TurnManager>.Instance.canSelectUnit(unit))
			{
				find = true;
				break;
			}
		}

		if (!find)
		{
			return;
		}

		int startIndex = unitsList.IndexOf(Singleton<UnitsManager>.Instance.activeUnit);
		Singleton<TurnManager>.Instance.clickOn(getUnit(startIndex, nb).tileCoord);
	}

	public HexaBattleUnit getUnit(int sartIndex, int nb)
	{
		List<HexaBattleUnit> unitsList = UnitsManager.getCharactersNotDead(Singleton<UnitsManager>.Instance.playerTeam);

		// Wraps at both ends: with 4 units, 3 + 1 becomes 0 and 0 - 1 becomes 3.
		int index = sartIndex + nb;
		if (index == unitsList.Count)
		{
			index = 0;
		}
		if (index == -1)
		{
			index = unitsList.Count-1;
		}

		if (Singleton<TurnManager>.Instance.canSelectUnit(unitsList[index]))
		{
			return unitsList[index];
		}

		// Keeps stepping in the same direction from the skipped index until a selectable unit is
		// found.
		return getUnit(index, nb);
	}

	public void unitDead(HexaBattleUnit unit)
	{
		if (unit.team == Singleton<UnitsManager>.Instance.playerTeam)
		{
			refreshBanners();
		}
	}

	public void updateUI()
	{
		// The active unit and the banner set are rebuilt only while selecting a unit, but every
		// banner refreshes on each call.
		if (Singleton<BattleState>.Instance.currentState == BattleState.State.SelectUnit)
		{
			changeContent(Singleton<UnitsManager>.Instance.activeUnit);
			refreshBanners();
		}

		foreach(UIUnitInfoBanner item in listBanners)
		{
			item.updateUI();
		}
	}

	public void changeContent(HexaBattleUnit unit)
	{
		if (unit == null)
		{
			return;
		}

		// Rollovers are cleared even when the unit is an enemy, which then returns before anything
		// is recorded.
		deactiveBanners();
		if (unit.team != Singleton<UnitsManager>.Instance.playerTeam)
		{
			return;
		}

		gameObject.SetActive(true);
		character = unit;

		changeBanner();
	}

	private void changeBanner()
	{
		updateBanner();
	}

	private void updateBanner()
	{
		updateContent();
	}

	public void updateContent()
	{
		if (character == null)
		{
			return;
		}
	}

	public void deactiveBanners()
	{
		foreach(UIUnitInfoBanner item in listBanners)
		{
			if (item.character != null)
			{
				item.unselect();
			}
		}
	}
}
