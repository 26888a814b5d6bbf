/// <summary>
/// Sets up the unique boots item at cost 5. setup() writes its id, localized texts, icon and
/// category.
/// </summary>
public class ItemBoots : ItemSetup {

	public ItemBoots() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_BOOTS;
		name = TextManager.GetText("item_special_boots_name");
		description = TextManager.GetText("item_special_boots_description");
		icon = "item_special_boots";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 5;
	}

}
