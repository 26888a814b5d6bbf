/// <summary>
/// Sets up the recycled jewel as a GOLD_ITEM worth 6, the same as the recycled dishes, with the
/// shared resold description; getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemRecycleJewel : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RECYCLE_JEWEL;
		this.name = TextManager.GetText("item_recycle_jewel_name");
		this.description = TextManager.GetText("item_resold_description");
		this.icon = "item_recycle_jewel";
		this.category = ItemLibrary.ITEM_TYPE.GOLD_ITEM;
		cost = 6;
	}
	
	public override int getQty()
	{	
		return RandomConfig.Range(1, 1);
	}
}
