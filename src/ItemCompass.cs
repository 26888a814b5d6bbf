/// <summary>
/// Sets up the unique compass item at cost 5. Its description uses the "compass2" text key, and its
/// icon is "item_compass".
/// </summary>
public class ItemCompass : ItemSetup {

	public ItemCompass() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_COMPASS;
		name = TextManager.GetText("item_special_compass_name");
		description = TextManager.GetText("item_special_compass2_description");
		icon = "item_compass";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 5;
	}

}
