/// <summary>
/// Sets up the unique clover item at cost 6. It uses the "critical" text keys and formats
/// WorldConfig.fourleafclover into its description.
/// </summary>
public class ItemFourLeafClover : ItemSetup {

	public ItemFourLeafClover() : base()
	{

	}
	public override void setup()
	{

		id = ItemLibrary.ITEM.UNIQUE_FOUR_LEAF_CLOVER;
		name = TextManager.GetText("item_special_critical_name");
		description = StringUtils.Format( TextManager.GetText("item_special_critical_description"), WorldConfig.fourleafclover );
		icon = "item_special_clover";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
