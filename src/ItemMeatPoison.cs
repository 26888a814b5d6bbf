/// <summary>
/// Sets up the poisoned meat as FOOD usable on a mercenary, adding HEAL_OR_DAMAGE_RANDOM_HIDE as
/// (-2, -2, 2, 2) at cost 2. This is the only item in this set whose effect takes negative first
/// arguments and nonzero last arguments.
/// </summary>
public class ItemMeatPoison : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FOOD_MEATPOISON;
		this.name = TextManager.GetText("item_food_meat_poison_name");
		this.description = TextManager.GetText("item_food_meat_poison_description");
		this.icon = "item_food_meat_poison";
		this.category = ItemLibrary.ITEM_TYPE.FOOD;
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.HEAL_OR_DAMAGE_RANDOM_HIDE, -2, -2, 2, 2);
		cost = 2;
	}

	public override int getQty()
	{
		return RandomConfig.Range(1,1);
	}
}
