/// <summary>
/// Sets up the unique map item at cost 3. Its icon is "item_map" rather than an "item_special_"
/// name.
/// </summary>
public class ItemMap : ItemSetup {

	public ItemMap() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_MAP;
		name = TextManager.GetText("item_special_map_name");
		description = TextManager.GetText("item_special_map_description");
		icon = "item_map";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 3;
	}

}
