/// <summary>
/// Sets up the unique bluff-book item at cost 2. Name and description come from TextManager keys,
/// and the icon has a matching name.
/// </summary>
public class ItemBookofbluff : ItemSetup {

	public ItemBookofbluff() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF;
		name = TextManager.GetText("item_special_bookofbluff_name");
		description = TextManager.GetText("item_special_bookofbluff_description");
		icon = "item_special_bookofbluff";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 2;
	}

}
