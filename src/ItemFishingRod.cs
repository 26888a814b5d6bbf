/// <summary>
/// Sets up the unique fishing-rod item at cost 3. Its name and description are plain localized
/// strings.
/// </summary>
public class ItemFishingRod : ItemSetup {

	public ItemFishingRod() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_FISHING_ROD;
		name = TextManager.GetText("item_special_fishing_rod_name");
		description = TextManager.GetText("item_special_fishing_rod_description");
		icon = "item_special_fishing_rod";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 3;
	}

}
