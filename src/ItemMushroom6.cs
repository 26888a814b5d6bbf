/// <summary>
/// Sets up the sixth mushroom as FOOD usable on a mercenary at cost 1, adding a DAMAGE effect as
/// (2, 2, 0, 0) in place of a heal; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemMushroom6 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_MUSHROOM_6;
		this.name = TextManager.GetText("item_food_mushroom_6_name");
		this.description = TextManager.GetText("item_food_mushroom_6_description");
		this.icon = "item_food_mushroom_6";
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
