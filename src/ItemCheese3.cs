/// <summary>
/// Sets up the third cheese like the other two, with the same description key, but with GROUP_HEAL
/// added as (3, 3, 0, 0) and cost 3; getQty returns a fixed 1.
/// </summary>
public class ItemCheese3 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_CHEESE_3;
		this.name = TextManager.GetText("item_food_cheese3_name");
		this.description = TextManager.GetText("item_food_cheese_description");
		this.icon = "item_cheese_3";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usable = true;
		add(ItemLibrary.ITEM_EFFECT.GROUP_HEAL, 3, 3, 0, 0);
		cost = 3;
	}
	
	public override int getQty()
	{	
		return 1;
	}
}
