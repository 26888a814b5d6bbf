/*
 * One of the rune slots under an item in the blacksmith window; its index, set from its position
 * in the window's list, decides at which item level it shows.
 */
using UnityEngine;
public class UIInventoryRune : MonoBehaviour
{
	public GameObject locked;

	public UIInventoryRuneUnlocked unlocked;

	public UISprite runeSample;

	[DoNotSerialize]
	public Stuff stuff;

	public int index = 1;

	public void setIndex(int nb)
	{
		this.index = nb;
		this.unlocked.setIndex(nb);
	}

	public void refresh(Stuff _stuff)
	{
		this.stuff = _stuff;
		// runeSample is optional; when set, it shows a grey rune matching the item kind, with the
		// ring sprite as the fallback.
		if (this.runeSample != null)
		{
			if (this.stuff.isArmor())
			{
				this.runeSample.spriteName = "item_rune_armor_grey";
			}
			else if (this.stuff.isWeapon())
			{
				this.runeSample.spriteName = "item_rune_weapon_grey";
			}
			else
			{
				this.runeSample.spriteName = "item_rune_ring_grey";
			}
		}
		// The rune shows only once the item level reaches the slot index, so a level 2 item shows
		// slots 1 and 2 and hides slot 3.
		if (this.stuff.level < this.index)
		{
			this.locked.SetActive(false);
			this.unlocked.gameObject.SetActive(false);
		}
		else
		{
			this.locked.SetActive(false);
			this.unlocked.gameObject.SetActive(true);
			this.unlocked.refreshStuff(this.stuff);
		}
	}
}
