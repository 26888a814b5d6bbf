/// <summary>
/// Sets up the unique lantern item at cost 3. setup() assigns its id, localized name and
/// description, and icon.
/// </summary>
public class ItemLantern : ItemSetup {

	public ItemLantern() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_LANTERN;
		name = TextManager.GetText("item_special_lantern_name");
		description = TextManager.GetText("item_special_lantern_description");
		icon = "item_special_lantern";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 3;
	}

}
