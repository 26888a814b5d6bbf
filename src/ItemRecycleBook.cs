/// <summary>
/// Sets up the recycled book as a GOLD_ITEM worth 4, the same as the recycled tools, with the
/// shared resold description; getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemRecycleBook : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RECYCLE_BOOK;
		this.name = TextManager.GetText("item_recycle_book_name");
		this.description = TextManager.GetText("item_resold_description");
		this.icon = "item_recycle_book";
		this.category = ItemLibrary.ITEM_TYPE.GOLD_ITEM;
		cost = 4;
	}
	
	public override int getQty()
	{	
		return RandomConfig.Range(1, 1);
	}
}
