/// <summary>
/// Sets up the unique shovel item at cost 3. setup() assigns its id, localized name and
/// description, and icon.
/// </summary>
public class ItemShovel : ItemSetup {

	public ItemShovel() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_SHOVEL;
		name = TextManager.GetText("item_special_shovel_name");
		description = TextManager.GetText("item_special_shovel_description");
		icon = "item_special_shovel";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 3;
	}

}
