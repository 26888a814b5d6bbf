/// <summary>
/// Sets up the unique horseshoe item at cost 6. It uses the "dodge" text keys, and
/// WorldConfig.horseshoe is formatted into its description.
/// </summary>
public class ItemHorseshoe : ItemSetup {

	public ItemHorseshoe() : base()
	{

	}
	public override void setup()
	{

		id = ItemLibrary.ITEM.UNIQUE_HORSESHOE;
		name = TextManager.GetText("item_special_dodge_name");
		description = StringUtils.Format(TextManager.GetText("item_special_dodge_description"),WorldConfig.horseshoe);
		icon = "item_special_dodge";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
