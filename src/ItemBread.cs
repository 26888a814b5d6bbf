/// <summary>
/// Sets up bread as FOOD usable on a mercenary, with one HEAL effect added as (10, 10, 0, 0),
/// double the beer's arguments, at cost 3; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemBread : ItemSetup
{		
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_BREAD;
		this.name = TextManager.GetText("item_food_bread_name");
		this.description = TextManager.GetText("item_food_bread_description");
		this.icon = "item_bread";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.HEAL, 10, 10, 0, 0);
		cost = 3;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
