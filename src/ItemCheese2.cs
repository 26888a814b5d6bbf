/// <summary>
/// Sets up the second cheese like the first, with the same description key, but with GROUP_HEAL
/// added as (2, 2, 0, 0) and cost 2; getQty returns a fixed 1.
/// </summary>
public class ItemCheese2 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_CHEESE_2;
		this.name = TextManager.GetText("item_food_cheese2_name");
		this.description = TextManager.GetText("item_food_cheese_description");
		this.icon = "item_cheese_2";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usable = true;
		add(ItemLibrary.ITEM_EFFECT.GROUP_HEAL, 2, 2, 0, 0);
		cost = 2;
	}
	
	public override int getQty()
	{	
		return 1;
	}
}
