/// <summary>
/// Sets up the tenth mushroom as FOOD usable on a mercenary at cost 1. It adds DAMAGE (2, 2, 0, 0)
/// instead of a heal, the same as mushrooms six to nine; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemMushroom10 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_MUSHROOM_10;
		this.name = TextManager.GetText("item_food_mushroom_10_name");
		this.description = TextManager.GetText("item_food_mushroom_10_description");
		this.icon = "item_food_mushroom_10";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;	
		this.usableOnMercenary = true;
		cost = 1;
		add(ItemLibrary.ITEM_EFFECT.DAMAGE, 2, 2, 0, 0);
	}

	public override int getQty()
	{
		return RandomConfig.Range(1,1);
	}
}
