/*
 * Drives the blacksmith window. It builds a row of five unit banners and tracks which army unit
 * and which tab (weapon, armor or ring) is shown. From those it fills in the item's title, level,
 * description, preview icons, rune slots and upgrade button. On BlacksmithOpen, setState resets to
 * the weapon tab with no unit before opening. refresh redraws the banners from the army and then
 * reselects a unit, which pushes the chosen Stuff into the rune slots and the upgrade button.
 * Banner clicks, tab clicks and the upgrade effect all call back into selectUnit or refresh, and
 * an event held in evtLinked is dispatched once when the window finishes hiding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIBlacksmith : UIWindow
{
	public enum TYPE
	{
		WEAPON,
		ARMOR,
		RING
	}

	/// <summary>
	/// Which gear piece the window shows; selectUnit reads it to choose the unit's weapon, armor or
	/// ring and to style the tab sprite and labels.
	/// </summary>
	public UIBlacksmith.TYPE tabCurrent;

	public GameObject prefabInventoryRune;

	public UIBlacksmithUpgrade button;

	public UISprite tabs;

	public UILabel typeA;

	public UILabel typeB;

	public UILabel typeC;

	/// <summary>
	/// Banner slots created in Awake; slot i shows the army unit at index i, so at most five units
	/// can appear.
	/// </summary>
	[NonSerialized]
	public List<UIBlacksmithList> units = new List<UIBlacksmithList>();

	public GameObject prefabListUnit;

	public GameObject containerListUnits;

	/// <summary>
	/// The unit whose gear is displayed; when null, refresh falls back to the first army unit.
	/// </summary>
	[NonSerialized]
	public Unit linkedUnit;

	public Stuff currentStuff;

	public UILabel title;

	public UILabel level;

	public UILabel description;

	public UILabel life;

	public List<UIInventoryRune> runes;

	public GameObject containerMask;

	public GameObject containerFXStuff;

	public GameObject containerMaskUpgrade;

	public UIBlacksmithStuff weaponSpearman;

	public UIBlacksmithStuff weaponPaladin;

	public UIBlacksmithStuff weaponAssassin;

	public UIBlacksmithStuff weaponBowman;

	public UIBlacksmithStuff weaponCrossbowman;

	public UIBlacksmithStuff weaponAlchemist;

	public UIBlacksmithStuff weaponScout;

	public UIBlacksmithStuff weaponStandardbearer;

	public UIBlacksmithStuff weaponWizard;

	public UIBlacksmithStuff weaponHero;

	public UIBlacksmithStuff weaponDarkDruid;

	public UIBlacksmithStuff armorLeather;

	public UIBlacksmithStuff armorHeavy;

	public UIBlacksmithStuff ring;

	public UILabel runeTitle;

	public GameObject containerUpgrade;

	/// <summary>
	/// Dispatched once by hideEnd after the window closes and then cleared; InitGame clears it
	/// without dispatching.
	/// </summary>
	public HexaEvent evtLinked;

	public void Awake()
	{
		// Five banners are spaced 66 units apart along x (0, 66, 132, 198, 264), one per possible
		// army slot.
		for (int i = 0; i < 5; i++)
		{
			GameObject gameObject = NGUITools.AddChild(this.containerListUnits, this.prefabListUnit);
			gameObject.transform.parent = this.containerListUnits.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3((float)(0 + i * 66), 0f, 0f);
			UIBlacksmithList component = gameObject.GetComponent<UIBlacksmithList>();
			this.units.Add(component);
		}
	}

	public override void Start()
	{
		base.Start();
		// Rune slots are numbered from 1 in list order; UIInventoryRune compares this index with
		// the item level, so slot 1 appears from level 1.
		int num = 1;
		using (List<UIInventoryRune>.Enumerator enumerator = this.runes.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIInventoryRune current = enumerator.Current;
				current.setIndex(num);
				num++;
			}
		}
	}

	public void setState(WorldMapState.State state)
	{
		switch (state)
		{
		case WorldMapState.State.InitGame:
			this.evtLinked = null;
			base.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			base.gameObject.SetActive(false);
			break;
		case WorldMapState.State.BlacksmithOpen:
			// Opening resets to the weapon tab and drops the previous unit, so the next refresh
			// selects army unit 0 if the army has any.
			this.tabCurrent = UIBlacksmith.TYPE.WEAPON;
			this.linkedUnit = null;
			this.open();
			break;
		}
	}

	public override void show(UIWindow.WORLDUI_ANCHOR anchor, float delay)
	{
		base.show(anchor, delay);
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBlacksmith);
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.description.hideUse();
	}

	protected override void hideEnd()
	{
		base.hideEnd();
		if (this.evtLinked != null)
		{
			EventStore.GetInstance().dispatch(this.evtLinked);
			this.evtLinked = null;
		}
	}

	/// <summary>
	/// Maps an item type to the template used to draw its preview; types not listed return null.
	/// </summary>
	public UIBlacksmithStuff getStuff(Stuff.TYPE stuffType)
	{
		switch (stuffType)
		{
		case Stuff.TYPE.SWORD:
			return this.weaponHero;
		case Stuff.TYPE.SPEAR:
			return this.weaponSpearman;
		case Stuff.TYPE.LONGSWORD:
			return this.weaponPaladin;
		case Stuff.TYPE.DAGGER:
			return this.weaponAssassin;
		case Stuff.TYPE.BOW:
			return this.weaponBowman;
		case Stuff.TYPE.CROSSBOW:
			return this.weaponCrossbowman;
		case Stuff.TYPE.GLOVE:
			return this.weaponAlchemist;
		case Stuff.TYPE.BOOMERANG:
			return this.weaponScout;
		case Stuff.TYPE.AXE:
			return this.weaponStandardbearer;
		case Stuff.TYPE.BOOK:
			return this.weaponWizard;
		case Stuff.TYPE.STAFF:
			return this.weaponDarkDruid;
		case Stuff.TYPE.ARMOR_LIGHT:
			return this.armorLeather;
		case Stuff.TYPE.ARMOR_HEAVY:
			return this.armorHeavy;
		case Stuff.TYPE.RING:
			return this.ring;
		default:
			return null;
		}
	}

	public void prevStuff()
	{
		this.nextStuff();
	}

	/// <summary>
	/// Cycles the tabs weapon, armor, ring, then back to weapon, and redraws.
	/// </summary>
	public void nextStuff()
	{
		if (this.tabCurrent == UIBlacksmith.TYPE.WEAPON)
		{
			this.refresh(UIBlacksmith.TYPE.ARMOR);
		}
		else if (this.tabCurrent == UIBlacksmith.TYPE.ARMOR)
		{
			this.refresh(UIBlacksmith.TYPE.RING);
		}
		else
		{
			this.refresh(UIBlacksmith.TYPE.WEAPON);
		}
	}

	public void refresh(UIBlacksmith.TYPE type)
	{
		this.tabCurrent = type;
		this.refresh();
	}

	public override void refresh()
	{
		// Each banner gets the unit at its own army index; a banner given no unit hides itself.
		int num = 0;
		using (List<UIBlacksmithList>.Enumerator enumerator = this.units.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIBlacksmithList current = enumerator.Current;
				Unit unitAt = Army.GetInstance().getUnitAt(num);
				current.refresh(unitAt);
				num++;
			}
		}
		// Keeps the linked unit if there is one, otherwise selects the first army unit; with an
		// empty army nothing is selected and the panel is left as it was.
		if (this.linkedUnit != null)
		{
			this.selectUnit();
		}
		else if (Army.GetInstance().units.Count > 0)
		{
			this.selectUnit(Army.GetInstance().getUnitAt(0));
		}
		if (this.tabCurrent == UIBlacksmith.TYPE.WEAPON)
		{
			this.runeTitle.text = TextManager.GetText("item_rune_weapon_name").ToUpper();
		}
		else if (this.tabCurrent == UIBlacksmith.TYPE.ARMOR)
		{
			this.runeTitle.text = TextManager.GetText("item_rune_armor_name").ToUpper();
		}
		else
		{
			this.runeTitle.text = TextManager.GetText("item_rune_ring_name").ToUpper();
		}
		MetaGame.GetInstance().changeUnitStat();
	}

	/// <summary>
	/// Steps backwards and wraps: with 4 units, index 0 goes to 3.
	/// </summary>
	public void prevUnit()
	{
		int num = Army.GetInstance().units.IndexOf(this.linkedUnit);
		if (num == 0)
		{
			num = Army.GetInstance().units.Count - 1;
		}
		else
		{
			num--;
		}
		this.selectUnit(Army.GetInstance().units[num]);
	}

	/// <summary>
	/// Steps forwards and wraps: with 4 units, index 3 goes to 0.
	/// </summary>
	public void nextUnit()
	{
		int num = Army.GetInstance().units.IndexOf(this.linkedUnit);
		if (num == Army.GetInstance().units.Count - 1)
		{
			num = 0;
		}
		else
		{
			num++;
		}
		this.selectUnit(Army.GetInstance().units[num]);
	}

	public void selectUnit(Unit unit)
	{
		this.linkedUnit = unit;
		this.selectUnit();
	}

	/// <summary>
	/// Redraws the detail panel for linkedUnit. It first clears every visible highlight and finds
	/// the banner holding that unit, and returns without touching the panel if none does.
	/// </summary>
	public void selectUnit()
	{
		UIBlacksmithList uIBlacksmithList = null;
		using (List<UIBlacksmithList>.Enumerator enumerator = this.units.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIBlacksmithList current = enumerator.Current;
				if (current.gameObject.activeSelf)
				{
					current.unselect();
				}
				if (current.unit == this.linkedUnit)
				{
					uIBlacksmithList = current;
				}
			}
		}
		if (uIBlacksmithList == null)
		{
			return;
		}
		uIBlacksmithList.select();
		// All three tab labels get the same colour first, then only the active tab's label is
		// recoloured below.
		this.typeA.color = new Color(72f, 69f, 136f);
		this.typeB.color = new Color(72f, 69f, 136f);
		this.typeC.color = new Color(72f, 69f, 136f);
		Stuff stuff = null;
		if (this.tabCurrent == UIBlacksmith.TYPE.WEAPON)
		{
			stuff = this.linkedUnit.itemWeapon;
			this.tabs.spriteName = "ng-tab_topA";
			this.typeA.color = new Color(148f, 143f, 255f);
		}
		else if (this.tabCurrent == UIBlacksmith.TYPE.ARMOR)
		{
			stuff = this.linkedUnit.itemArmor;
			this.tabs.spriteName = "ng-tab_topB";
			this.typeB.color = new Color(148f, 143f, 255f);
		}
		else
		{
			stuff = this.linkedUnit.itemRing;
			this.tabs.spriteName = "ng-tab_topC";
			this.typeC.color = new Color(148f, 143f, 255f);
		}
		this.title.text = stuff.getTitle();
		this.level.text = StringUtils.Format(TextManager.GetText("ui_blacksmith_level"), new object[]
		{
			stuff.getLevel().ToString()
		});
		this.description.text = stuff.getDescription();
		// Life reads current/max, for example 12/20.
		this.life.text = this.linkedUnit.lifeCurrent.ToString() + "/" + this.linkedUnit.getInGameLifeMax().ToString();
		// Old previews are destroyed before a fresh copy of the matching template is made, so only
		// one preview stays in the mask.
		foreach (Transform transform in this.containerMask.transform)
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(this.getStuff(stuff.type).gameObject) as GameObject;
		gameObject.transform.parent = this.containerMask.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		UIBlacksmithStuff component = gameObject.GetComponent<UIBlacksmithStuff>();
		component.refresh(stuff);
		foreach (Transform transform2 in this.containerMaskUpgrade.transform)
		{
			UnityEngine.Object.Destroy(transform2.gameObject);
		}
		// A second copy goes into the upgrade mask to show the next level; if getNext returns
		// null, it keeps the template's own icon.
		gameObject = (UnityEngine.Object.Instantiate(this.getStuff(stuff.type).gameObject) as GameObject);
		gameObject.transform.parent = this.containerMaskUpgrade.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		component = gameObject.GetComponent<UIBlacksmithStuff>();
		Stuff next = stuff.getNext();
		if (next != null)
		{
			component.refresh(next);
		}
		// Each rune slot shows or hides itself against this item's level.
		using (List<UIInventoryRune>.Enumerator enumerator4 = this.runes.GetEnumerator())
		{
			while (enumerator4.MoveNext())
			{
				UIInventoryRune current2 = enumerator4.Current;
				current2.refresh(stuff);
			}
		}
		// The button gets the tab and the item so it can choose the craft material and check the
		// bag.
		this.button.type = this.tabCurrent;
		this.button.stuff = stuff;
		this.button.refresh();
		// The upgrade panel hides once the item reaches level 3, and always on the ring tab.
		if (stuff.level == 3 || this.tabCurrent == UIBlacksmith.TYPE.RING)
		{
			this.containerUpgrade.SetActive(false);
		}
		else
		{
			this.containerUpgrade.SetActive(true);
		}
	}
}
