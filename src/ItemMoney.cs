/// <summary>
/// Sets up gold as the GOLD category item, using icon "icon-gold", at cost 1; getQty calls
/// RandomConfig.Range(2, 2), which makes it the only item in this set whose bounds are not 1.
/// </summary>
public class ItemMoney : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.GOLD;
		this.name = TextManager.GetText("item_gold_name");
		this.description = TextManager.GetText("item_gold_description");
		this.icon = "icon-gold";
		this.category = ItemLibrary.ITEM_TYPE.GOLD;
		cost = 1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(2, 2);
	}
}
