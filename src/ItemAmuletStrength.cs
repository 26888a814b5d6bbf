/// <summary>
/// Sets up the unique amulet item at cost 6. Its localized description template is filled with
/// WorldConfig.amuletStrength through StringUtils.Format.
/// </summary>
public class ItemAmuletStrength : ItemSetup {

	public ItemAmuletStrength() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_AMULET_STRENGTH;
		name = TextManager.GetText("item_special_force_name");
		description = StringUtils.Format( TextManager.GetText("item_special_force_description"), WorldConfig.amuletStrength );
		icon = "item_special_force";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
