/// <summary>
/// Sets up the unique spyglass item at cost 6. setup() assigns its id, localized name and
/// description, and icon.
/// </summary>
public class ItemSpyGlass : ItemSetup {

	public ItemSpyGlass() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_SPYGLASS;
		name = TextManager.GetText("item_special_spyglass_name");
		description = TextManager.GetText("item_special_spyglass_description");
		icon = "item_special_spyglass";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
