/// <summary>
/// Sets up the runaway scroll as a SCROLL at cost 1 that sets neither usable flag and adds no
/// effects; getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemScrollRunaway : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.SCROLL_RUNAWAY;
		this.name = TextManager.GetText("item_scroll_runaway_name");
		this.description = TextManager.GetText("item_scroll_runaway_description");
		this.icon = "scroll_runaway";
		this.category = ItemLibrary.ITEM_TYPE.SCROLL;
		cost = 1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
