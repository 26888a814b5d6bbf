/// <summary>
/// Sets up the anvil as a GOLD_ITEM worth 16 that uses the shared resold description text; getQty
/// takes its quantity from RandomConfig.Range(1, 1).
/// </summary>
public class ItemAnvil : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.ANVIL;
		this.name = TextManager.GetText("item_special_anvil_name");
		this.description = TextManager.GetText("item_resold_description");
		this.icon = "item_special_anvil";
		this.category = ItemLibrary.ITEM_TYPE.GOLD_ITEM;
		cost = 16;
	}
	
	public override int getQty()
	{	
		return RandomConfig.Range(1, 1);
	}
}
