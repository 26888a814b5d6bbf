/// <summary>
/// Sets up the head-statue item at cost 6. Its category is NONE, unlike the UNIQUE category used by
/// most items here.
/// </summary>
public class ItemHeadStatue : ItemSetup {

	public ItemHeadStatue() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_HEADSTATUE;
		name = TextManager.GetText("item_special_head_statue_name");
		description = TextManager.GetText("item_special_head_statue_description");
		icon = "item_special_statue";
		category = ItemLibrary.ITEM_TYPE.NONE;
		cost = 6;
	}

}
