/// <summary>
/// setup() fills the inherited fields for the unique corrupt-book item. It uses localized name and
/// description keys, its own icon and a cost of 2.
/// </summary>
public class ItemBookOfCorrupt : ItemSetup {

	public ItemBookOfCorrupt() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_BOOKOFCORRUPT;
		name = TextManager.GetText("item_special_bookofcorrupt_name");
		description = TextManager.GetText("item_special_bookofcorrupt_description");
		icon = "item_special_bookofcorrupt";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 2;
	}

}
