/*
 * Builds one rune entry in generateItem. An rngItemRune draw below 2 makes it an armor rune,
 * otherwise a weapon rune. The current floor then selects a table of level weights for a single
 * draw. Floors 1 to 8 each have their own table, and any other floor uses the default. Weapon
 * tables include LVL4 from floor 6 on, while armor tables stop at LVL3. The quantity overrides map
 * onto item counts: setQtMin sets the need count, setQtMax sets the item count, and setQt sets
 * both.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRune : EventLoot
{

	public EventLootRune () : base()
	{
	}

	public override void generateItem ()
	{
		// Defaults to a weapon rune; only a draw below 2 switches to armor.
		bool isRuneArmor = false;

		if (Player.GetInstance ().rngItemRune.Next () < 2) {
			isRuneArmor = true;
		}

		// One chooser serves both branches. Each switch case adds only its own floor's steps, so a
		// single table is drawn from.
		PercentChooseSystemAction choose = new PercentChooseSystemAction ();

		if (!isRuneArmor) {
			// Weapon table: as floors rise, weight moves from LVL1 toward LVL2 and higher.
			switch (WorldFloorStore.GetInstance ().floorCurrent) {
			// Floor 1: only LVL1 has a nonzero weight, 100.
			case 1:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 100);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 0);
				break;

			// Floor 2: LVL1 weight is 90, and higher levels stay at 0.
			case 2:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 90);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 0);
				break;

			// Floor 3: LVL2 first gets weight, 20 against LVL1's 80.
			case 3:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 80);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 20);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 0);
				break;
			// Floor 4: LVL1 has 70 and LVL2 has 30.
			case 4:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 70);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 30);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 0);
				break;
			// Floor 5: LVL1 and LVL2 are even at 50 each.
			case 5:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 50);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 50);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 0);
				break;
			// Floor 6: LVL1 drops to 0, LVL2 has 70, and LVL3 and LVL4 appear at 10 each.
			case 6:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 70);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 10);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL4));
				}, 10);
				break;
			// Floor 7: LVL2 has 60, LVL3 has 30 and LVL4 has 15.
			case 7:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 60);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 30);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL4));
				}, 15);
				break;
			// Floor 8: LVL2 has 50, and LVL3 and LVL4 have 30 each.
			case 8:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 50);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 30);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL4));
				}, 30);
				break;
			
			// Floors outside 1 to 8, such as 0 or 9, reuse the floor 3 weights of 80 and 20.
			default:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL1));
				}, 80);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL2));
				}, 20);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_WEAPON_LVL3));
				}, 0);
				break;
			}
		} else {
			// Armor table: the same floor switch, with lower weights on higher levels and no LVL4
			// step.
			switch (WorldFloorStore.GetInstance ().floorCurrent) {
			// Floor 1: LVL1 alone, at 100.
			case 1:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 100);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 0);
				break;
			
			// Floor 2: LVL1 at 90, with higher levels at 0.
			case 2:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 90);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 0);
				break;
			
			// Floor 3: LVL2 appears at only 5 against LVL1's 90.
			case 3:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 90);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 5);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 0);
				break;
			
			// Floor 4: LVL1 has 90 and LVL2 has 10.
			case 4:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 90);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 10);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem().setId(ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 0);
				break;
			
			// Floor 5: LVL1 has 50 and LVL2 has 40.
			case 5:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 50);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 40);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 0);
				break;
			
			// Floor 6: LVL3 appears at 10, beside LVL2 at 70 and LVL1 at 20.
			case 6:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 20);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 70);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 10);
				break;
			
			// Floor 7: LVL2 has 60, LVL3 has 20 and LVL1 has 10.
			case 7:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 10);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 60);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 20);
				break;
			// Floor 8: LVL1 drops to 0, LVL2 has 70 and LVL3 has 30.
			case 8:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 0);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 70);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 30);
				break;

			// The default repeats floor 3's armor weights of 90 and 5, so floors past 8 fall back
			// to low-level armor.
			default:
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL1));
				}, 90);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL2));
				}, 5);
				choose.addStep (() => {
					itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_ARMOR_LVL3));
				}, 0);
				break;
			}
		}

		// The action from getResult adds one rune entry; a null result adds none.
		System.Action result = choose.getResult ();

		if (result != null)
			result ();
	}

	/// <summary>
	/// Quantity here means item counts. For example, setQt(2) sets both the need count and the item
	/// count to 2, as EventLootBuilding's chest step uses.
	/// </summary>
	public override EventLoot setQt (int _qt)
	{
		this.setNbNeedItems (_qt);
		this.setNbItems (_qt);

		return this;
	}

	/// <summary>
	/// Sets only the need count and leaves the item count as it was.
	/// </summary>
	public override EventLoot setQtMin (int _qtMin)
	{
		this.setNbNeedItems (_qtMin);

		return this;
	}

	/// <summary>
	/// Sets only the item count, so setQtMin(1).setQtMax(3) gives a need count of 1 and an item
	/// count of 3.
	/// </summary>
	public override EventLoot setQtMax (int _qtMax)
	{
		this.setNbItems (_qtMax);

		return this;
	}
}
