/// <summary>
/// Sets up the unique seller-book item at cost 6. Name and description are localized text, and
/// nothing is substituted into either string.
/// </summary>
public class ItemBookofseller : ItemSetup {

	public ItemBookofseller() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER;
		name = TextManager.GetText("item_special_bookofseller_name");
		description = TextManager.GetText("item_special_bookofseller_description");
		icon = "item_special_bookofseller";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
