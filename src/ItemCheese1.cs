/// <summary>
/// Sets up the first cheese as FOOD with the general usable flag rather than usableOnMercenary,
/// adding GROUP_HEAL (1, 1, 0, 0) at cost 1; getQty returns a fixed 1.
/// </summary>
public class ItemCheese1 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_CHEESE_1;
		this.name = TextManager.GetText("item_food_cheese1_name");
		this.description = TextManager.GetText("item_food_cheese_description");
		this.icon = "item_cheese_1";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usable = true;
		add(ItemLibrary.ITEM_EFFECT.GROUP_HEAL, 1, 1, 0, 0);
		cost = 1;
	}
	
	public override int getQty()
	{	
		return 1;
	}
}
