/// <summary>
/// Sets up the dev scroll at cost 5, placed in category NONE rather than SCROLL. It is marked
/// usable and adds no effects; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemScrollDev : ItemSetup
{
	public override void setup()
	{		
		this.id = ItemLibrary.ITEM.SCROLL_DEV;
		this.name = TextManager.GetText("item_scroll_dev_name");
		this.description = TextManager.GetText("item_scroll_dev_description");
		this.icon = "item_scroll_dev";
		this.category = ItemLibrary.ITEM_TYPE.NONE;
		this.usable = true;
		cost = 5;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
