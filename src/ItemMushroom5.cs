/// <summary>
/// Sets up the fifth mushroom as FOOD usable on a mercenary at cost 1. Its HEAL_RANDOM_HIDE effect
/// is added as (3, 3, 0, 0), the highest among the mushrooms; getQty calls RandomConfig.Range(1,
/// 1).
/// </summary>
public class ItemMushroom5 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_MUSHROOM_5;
		this.name = TextManager.GetText("item_food_mushroom_5_name");
		this.description = TextManager.GetText("item_food_mushroom_5_description");
		this.icon = "item_food_mushroom_5";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usableOnMercenary = true;
		cost = 1;
		add(ItemLibrary.ITEM_EFFECT.HEAL_RANDOM_HIDE, 3, 3, 0, 0);
	}

	public override int getQty()
	{
		return RandomConfig.Range(1,1);
	}
}
