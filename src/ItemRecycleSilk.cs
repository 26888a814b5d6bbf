/// <summary>
/// Sets up the recycled silk as a GOLD_ITEM worth 8, the highest of the recycled items, with the
/// shared resold description; getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemRecycleSilk : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RECYCLE_SILK;
		this.name = TextManager.GetText("item_recycle_silk_name");
		this.description = TextManager.GetText("item_resold_description");
		this.icon = "item_recycle_silk";
		this.category = ItemLibrary.ITEM_TYPE.GOLD_ITEM;
		cost = 8;
	}
	
	public override int getQty()
	{	
		return RandomConfig.Range(1, 1);
	}
}
