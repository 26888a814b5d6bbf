/// <summary>
/// Sets up a level 1 ring RUNE at cost 3 that adds no effects itself. Instead, setup assigns
/// effectPool from effectRingLvl1 on the ItemLibrary singleton instance.
/// </summary>
public class ItemRuneRingLvl1 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_RING_LVL1;
		this.name = TextManager.GetText("item_rune_ring_name");
		this.icon = "item_rune_ring";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 3;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectRingLvl1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
