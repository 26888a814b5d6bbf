/// <summary>
/// Sets up the unique pillow item at cost 5. setup() assigns its id, localized name and
/// description, and icon.
/// </summary>
public class ItemPillow : ItemSetup {

	public ItemPillow() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_PILLOW;
		name = TextManager.GetText("item_special_pillow_name");
		description = TextManager.GetText("item_special_pillow_description");
		icon = "item_special_pillow";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 5;
	}

}
