/// <summary>
/// Sets up meat as FOOD usable on a mercenary, with one HEAL effect added as (5, 5, 0, 0), the same
/// as beer, at cost 2; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemMeat : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_MEAT;
		this.name = TextManager.GetText("item_food_meat_name");
		this.description = TextManager.GetText("item_food_meat_description");
		this.icon = "item_food_meat";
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
