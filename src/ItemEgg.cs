/// <summary>
/// Sets up the egg item at cost 0. It is placed in the SPECIAL category instead of UNIQUE.
/// </summary>
public class ItemEgg : ItemSetup {

	public ItemEgg() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_EGG;
		name = TextManager.GetText("item_special_egg_name");
		description = TextManager.GetText("item_special_egg_description");
		icon = "item_special_egg";
		category = ItemLibrary.ITEM_TYPE.SPECIAL;
		cost = 0;
	}

}
