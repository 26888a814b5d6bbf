/*
 * The blacksmith's upgrade button. refresh picks the material for the current tab and item level,
 * shows it in the craft slot, and runs a looping pulse only when the bag holds enough. A click
 * spends the material, raises the item level by one and plays an effect whose callback redraws the
 * blacksmith window. Reaching level 3 unlocks an achievement for weapons or armor.
 */
using Holoville.HOTween;
using System;
using UnityEngine;
public class UIBlacksmithUpgrade : Button
{
	/// <summary>
	/// A looping scale tween that is killed before each restart and on disable, so only one runs at
	/// a time.
	/// </summary>
	private Holoville.HOTween.Sequence seqActivate;

	public UIBlacksmith.TYPE type;

	public Stuff stuff;

	public UIBlacksmithCraft craft;

	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_forge", base.gameObject);
	}

	public void refresh()
	{
		this.isEnabled = true;
		// Level 3 and above start the button disabled; the material checks below can also disable
		// it.
		if (this.stuff.level > 2)
		{
			this.isEnabled = false;
		}
		this.craft.item = this.getCraftItem();
		this.craft.refresh();
		Item craftItem = this.getCraftItem();
		Item item = Bag.GetInventory().get(craftItem.id);
		if (item == null || item.id == ItemLibrary.ITEM.EMPTY)
		{
			this.isEnabled = false;
			this.stopBump();
			return;
		}
		if (item.quantity < craftItem.quantity)
		{
			this.isEnabled = false;
			this.stopBump();
			return;
		}
		this.startBump(1.1f);
	}

	/// <summary>
	/// Weapons need iron, silver, then gold at levels 0, 1 and 2; armor needs cloth, leather, then
	/// gold; one unit each. Rings and other levels get the empty item.
	/// </summary>
	public Item getCraftItem()
	{
		Item result = ItemLibrary.getEmpty();
		if (this.type == UIBlacksmith.TYPE.WEAPON)
		{
			switch (this.stuff.level)
			{
			case 0:
				result = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_IRON, 1);
				break;
			case 1:
				result = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_SILVER, 1);
				break;
			case 2:
				result = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_GOLD, 1);
				break;
			}
		}
		if (this.type == UIBlacksmith.TYPE.ARMOR)
		{
			switch (this.stuff.level)
			{
			case 0:
				result = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_CLOTH, 1);
				break;
			case 1:
				result = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_LEATHER, 1);
				break;
			case 2:
				result = ItemLibrary.get(ItemLibrary.ITEM.CRAFT_GOLD, 1);
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns a configured value for levels 0 to 2; any other level gives 0.
	/// </summary>
	public int getCost()
	{
		int result = 0;
		if (this.stuff.level == 0)
		{
			result = WorldConfig.unlockRuneLvl1;
		}
		if (this.stuff.level == 1)
		{
			result = WorldConfig.unlockRuneLvl2;
		}
		if (this.stuff.level == 2)
		{
			result = WorldConfig.unlockRuneLvl3;
		}
		return result;
	}

	public override void OnClicked()
	{
		base.OnClicked();
		Item craftItem = this.getCraftItem();
		// Repeats refresh's checks, so a click without enough material does nothing beyond the
		// base click.
		Item item = Bag.GetInventory().get(craftItem.id);
		if (item == null || item.id == ItemLibrary.ITEM.EMPTY)
		{
			return;
		}
		if (item.quantity < craftItem.quantity)
		{
			return;
		}
		Bag.GetInventory().consume(item, craftItem.quantity);
		// The level rises at once, while the window redraw waits for the effect's callback.
		this.stuff.level++;
		new UIFX(UIFX.Type.LevelUpStuff, UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.containerFXStuff.transform.position, UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.containerFXStuff.gameObject, delegate
		{
			UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.refresh();
		});
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.refresh();
		if (this.stuff.level == 3)
		{
			if (this.type == UIBlacksmith.TYPE.WEAPON)
			{
				Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_WEAPON");
			}
			if (this.type == UIBlacksmith.TYPE.ARMOR)
			{
				Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_ARMOR");
			}
		}
		UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.showFirstItem();
	}

	public void startBump(float scale)
	{
		if (this.seqActivate != null)
		{
			this.seqActivate.Kill();
		}
		base.transform.localScale = Vector3.one;
		SequenceParms sequenceParms = new SequenceParms();
		// Loops forever as a yoyo, growing to the given scale over 0.2 s and shrinking back over
		// 0.2 s.
		sequenceParms.Loops(-1, LoopType.Yoyo);
		this.seqActivate = new Holoville.HOTween.Sequence(sequenceParms);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one * scale);
		tweenParms.Ease(EaseType.EaseOutSine);
		this.seqActivate.Append(HOTween.To(base.transform, 0.2f, tweenParms));
		this.seqActivate.Play();
	}

	public void stopBump()
	{
		if (this.seqActivate != null)
		{
			this.seqActivate.Kill();
		}
		base.transform.localScale = Vector3.one;
	}

	public void OnDisable()
	{
		this.stopBump();
	}
}
