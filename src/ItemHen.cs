/// <summary>
/// Sets up the hen item at cost 0. It is in the SPECIAL category, as the egg is, with localized
/// texts.
/// </summary>
public class ItemHen : ItemSetup {

	public ItemHen() : base()
	{

	}
	public override void setup()
	{

		id = ItemLibrary.ITEM.UNIQUE_HEN;
		name = TextManager.GetText("item_special_hen_name");
		description = TextManager.GetText("item_special_hen_description");
		icon = "item_special_hen";
		category = ItemLibrary.ITEM_TYPE.SPECIAL;
		cost = 0;
	}

}
