/// <summary>
/// Sets up the unique heart-fragment item at cost 6. WorldConfig.heartFragLife is substituted into
/// the localized description template.
/// </summary>
public class ItemHeartFrag : ItemSetup {

	public ItemHeartFrag() : base()
	{

	}
	public override void setup()
	{

		id = ItemLibrary.ITEM.UNIQUE_HEARTFRAG;
		name = TextManager.GetText("item_special_heartfrag_name");
		description = StringUtils.Format( TextManager.GetText("item_special_heartfrag_description"), WorldConfig.heartFragLife ) ;
		icon = "item_special_heartfrag";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 6;
	}

}
