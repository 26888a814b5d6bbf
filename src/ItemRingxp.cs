/// <summary>
/// Sets up the unique ringxp item at cost 6. setup() assigns its id, localized name and
/// description, and icon.
/// </summary>
public class ItemRingxp : ItemSetup {

	public ItemRingxp() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_RINGXP;
		name = TextManager.GetText("item_special_ringxp_name");
		description = TextManager.GetText("item_special_ringxp_description");
		icon = "item_special_ringxp";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
