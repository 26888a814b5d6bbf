/*
 * Always adds one RUNE_RING_LVL1 entry, whatever the floor. The quantity setters map onto item
 * counts as in EventLootRune.
 */
using UnityEngine;

[System.Serializable]
public class EventLootRuneRing : EventLoot
{

	public EventLootRuneRing () : base()
	{
	}

	public override void generateItem ()
	{
		itemIDs.Add (new EventLootItem ().setId (ItemLibrary.ITEM.RUNE_RING_LVL1));
	}

	/// <summary>
	/// setQt(n) sets both the need count and the item count to n.
	/// </summary>
	public override EventLoot setQt (int _qt)
	{
		this.setNbNeedItems (_qt);
		this.setNbItems (_qt);

		return this;
	}

	public override EventLoot setQtMin (int _qtMin)
	{
		this.setNbNeedItems (_qtMin);

		return this;
	}

	public override EventLoot setQtMax (int _qtMax)
	{
		this.setNbItems (_qtMax);

		return this;
	}
}
