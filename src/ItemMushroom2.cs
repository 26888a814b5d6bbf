/// <summary>
/// Sets up the second mushroom as FOOD usable on a mercenary at cost 1. Its HEAL_RANDOM_HIDE effect
/// is added as (1, 1, 0, 0), the same as the first mushroom; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemMushroom2 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_MUSHROOM_2;
		this.name = TextManager.GetText("item_food_mushroom_2_name");
		this.description = TextManager.GetText("item_food_mushroom_2_description");
		this.icon = "item_food_mushroom_2";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;	
		this.usableOnMercenary = true;
		cost = 1;
		add(ItemLibrary.ITEM_EFFECT.HEAL_RANDOM_HIDE, 1, 1, 0, 0);
	}

	public override int getQty()
	{
		return RandomConfig.Range(1,1);
	}
}
