/// <summary>
/// Sets up the diamond as a GOLD_ITEM worth 16, the same cost as the anvil, with the shared resold
/// description; getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemDiamond : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.DIAMOND;
		this.name = TextManager.GetText("item_craft_diamond_name");
		this.description = TextManager.GetText("item_resold_description");
		this.icon = "item_craft_diamond";
		this.category = ItemLibrary.ITEM_TYPE.GOLD_ITEM;
		cost = 16;
	}
	
	public override int getQty()
	{	
		return RandomConfig.Range(1, 1);
	}
}
