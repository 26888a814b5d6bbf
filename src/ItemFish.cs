/// <summary>
/// Sets up fish as FOOD usable on a mercenary, with one HEAL effect added as (3, 3, 0, 0) and a
/// cost of 1; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemFish : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_FISH;
		this.name = TextManager.GetText("item_food_fish_name");
		this.description = TextManager.GetText("item_food_fish_description");
		this.icon = "item_food_fish";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;	
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.HEAL, 3, 3, 0, 0);
		cost = 1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
