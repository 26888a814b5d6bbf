/// <summary>
/// Sets up beer as FOOD that can be used on a mercenary, with one HEAL effect added as (5, 5, 0, 0)
/// and a cost of 2; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemBeer : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_BEER;
		this.name = TextManager.GetText("item_food_beer_name");
		this.description = TextManager.GetText("item_food_beer_description");
		this.icon = "item_beer";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.HEAL, 5, 5, 0, 0);
		cost = 2;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
