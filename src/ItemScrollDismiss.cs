/// <summary>
/// Sets up the dismiss scroll as a SCROLL usable on a mercenary at cost 1. It adds no effects in
/// setup; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemScrollDismiss : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.SCROLL_DISMISS;
		this.name = TextManager.GetText("item_scroll_dismiss_name");
		this.description = TextManager.GetText("item_scroll_dismiss_description");
		this.icon = "scroll_dismiss";
		this.category = ItemLibrary.ITEM_TYPE.SCROLL;
		this.usableOnMercenary = true;
		cost = 1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}
